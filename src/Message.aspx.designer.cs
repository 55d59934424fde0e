namespace PollutionManageSystem
{
    public partial class Message
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
