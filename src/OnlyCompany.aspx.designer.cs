namespace PollutionManageSystem
{
     public partial class OnlyCompany
     {
          protected global::System.Web.UI.HtmlControls.HtmlForm form1;
          protected global::System.Web.UI.WebControls.HiddenField HiddenUrl;
     }
}
