namespace PollutionManageSystem.WarningMonitor.RealMonitor
{
    public partial class WMRM_Data
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField HiddenCompanyID;
    }
}
