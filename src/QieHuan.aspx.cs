/*
 * Code-behind for a plain page whose load handler does nothing on the server.
 */
using System;
using System.Web;
using System.Web.UI;

namespace PollutionManageSystem
{
    public partial class QieHuan : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
