namespace PollutionManageSystem.PollutionInfo.ExportInfo
{
    public partial class PIEI_Data
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField HiddenExportID;
        protected global::System.Web.UI.WebControls.HiddenField HiddenExportType;
    }
}
