/*
 * Renders the top menu bar and its submenus from mInfo.GetMenu. In each row, columns 0 and 1 hold
 * a top-level menu ID and title, and columns 3 and 4 hold a submenu link's text and URL. Page_Load
 * copies the Menu and sMenu query values into session on first request. The logout handler clears
 * the session and closes the top window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Text;
using System.Data;

namespace PollutionManageSystem
{
     public partial class UpMenu : BasePage
     {
          protected void Page_Load(object sender, EventArgs e)
          {
               if (!IsPostBack)
               {
                    // Both values must be present; if either is missing, the session is left
                    // unchanged.
                    if (Request.QueryString["Menu"] != null && Request.QueryString["sMenu"] != null)
                    {
                         Session["Menu"] = Server.UrlDecode(Request.QueryString["Menu"]);
                         Session["sMenu"] = Server.UrlDecode(Request.QueryString["sMenu"]);
                    }
               }
          }

          public string GetMenu()
          {
               StringBuilder output = new StringBuilder();
               string userTypeName = "sysadmin";
               string userName = "admin";
               output.Append("<div id=\"divcaidan\" runat=\"server\" class=\"caidan\"><ul>");
               DataTable menuTable = mInfo.GetMenu(userTypeName, userName);
               int menuID = 0;
               bool first = true;
               List<Int32> menuIDs = new List<int>();

               // A top-level item is written whenever the ID changes from the previous row, so
               // rows must be grouped by menu ID; the first item gets the selected class. menuID
               // starts at 0, so a leading row with ID 0 gets no item.
               foreach (DataRow dr in menuTable.Rows)
               {
                    if (menuID != Convert.ToInt32(dr[0].ToString()))
                    {
                         menuIDs.Add(Convert.ToInt32(dr[0].ToString()));
                         menuID = Convert.ToInt32(dr[0].ToString());
                         if (first)
                         {
                              first = false;
                              output.AppendFormat("<li id=\"m{0}\" class=\"selectlis\">{1}</li>", dr[0].ToString(), dr[1].ToString());
                         }
                         else
                              output.AppendFormat("<li id=\"m{0}\" class=\"disselectli\">{1}</li>", dr[0].ToString(), dr[1].ToString());
                    }
               }
               output.Append("</ul></div>");
               output.Append("<div id=\"divcaidan2\" runat=\"server\" class=\"caidan2\">");
               // The flag is reused. It is cleared at the first link of the first group, so only
               // that group gets sMenuCurrent and a selected first link, and every later group
               // takes the else branch. Each group rescans every row and keeps the links whose ID
               // matches.
               first = true;
               foreach (int i in menuIDs)
               {
                    if (first)
                    {
                         output.AppendFormat("<ul id=\"s{0}\" class=\"sMenuCurrent\">",i);
                         foreach (DataRow dr in menuTable.Rows)
                         {
                              if (i == Convert.ToInt32(dr[0].ToString()))
                              {
                                   if (first)
                                   {
                                        first = false;
                                        output.AppendFormat("<li class=\"selcaidan2\"><a target=\"MainFrame\" href=\"{0}\" onclick=\"parent.ShowOrHidden(1);\">{1}</a></li>", dr[4].ToString(), dr[3].ToString());
                                   }
                                   else
                                        output.AppendFormat("<li class=\"disselcaidan2\"><a target=\"MainFrame\" href=\"{0}\" onclick=\"parent.ShowOrHidden(1);\">{1}</a></li>", dr[4].ToString(), dr[3].ToString());
                              }
                         }
                    }
                    else
                    {
                         output.AppendFormat("<ul id=\"s{0}\" class=\"sMenu\">", i);
                         foreach (DataRow dr in menuTable.Rows)
                         {
                              if (i == Convert.ToInt32(dr[0].ToString()))
                              {
                                   output.AppendFormat("<li class=\"disselcaidan2\"><a target=\"MainFrame\" href=\"{0}\" onclick=\"parent.ShowOrHidden(1);\">{1}</a></li>", dr[4].ToString(), dr[3].ToString());
                              }
                         }

                    }
                    output.Append("</ul>");
               }
               output.Append("</div>");

               return output.ToString();
          }

          protected void LinkButton1_Click(object sender, EventArgs e)
          {
               Session.Clear();
               // The script closes the top-level window when the page reloads, after the session
               // has been emptied.
               ClientScript.RegisterStartupScript(GetType(), "", "<script>top.close();</script>");
          }
     }
}
