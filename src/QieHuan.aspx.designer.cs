namespace PollutionManageSystem
{
    public partial class QieHuan
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
