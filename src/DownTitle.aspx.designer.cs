namespace PollutionManageSystem
{
     public partial class DownTitle
     {
          protected global::System.Web.UI.HtmlControls.HtmlForm form1;
     }
}
