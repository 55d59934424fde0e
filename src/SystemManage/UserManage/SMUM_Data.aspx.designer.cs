namespace PollutionManageSystem.SystemManage.UserManage
{
    public partial class SMUM_Data
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
