namespace PollutionManageSystem
{
     public partial class CompanyList
     {
          protected global::System.Web.UI.HtmlControls.HtmlForm form1;
     }
}
