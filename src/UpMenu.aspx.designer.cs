namespace PollutionManageSystem
{
     public partial class UpMenu
     {
          protected global::System.Web.UI.HtmlControls.HtmlForm form1;
     }
}
