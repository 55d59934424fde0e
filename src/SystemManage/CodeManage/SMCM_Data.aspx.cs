/*
 * Declares only the server form of a page that derives from Page directly instead of BasePage.
 */
namespace PollutionManageSystem.SystemManage.CodeManage
{
    /// <summary>
    /// 基础代码管理
    /// </summary>
    public class SMCM_Data : System.Web.UI.Page
    {
        #region UI定义
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {

        }
    }
}
