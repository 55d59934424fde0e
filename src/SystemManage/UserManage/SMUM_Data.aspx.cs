/*
 * Page class with an empty load handler, so the page renders only its own markup.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PollutionManageSystem.SystemManage.UserManage
{
    public partial class SMUM_Data : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
