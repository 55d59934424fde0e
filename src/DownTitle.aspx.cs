/*
 * Exposes the warning messages to client scripts through a page method.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Web.Services;

namespace PollutionManageSystem
{
     public partial class DownTitle : BasePage
     {
          protected void Page_Load(object sender, EventArgs e)
          {

          }

          [WebMethod]
          public static List<string> GetWarningMessage()
          {
               DataTable newsTable = mInfo.GetWarningMessage();
               List<string> output = new List<string>();
               // Each row adds its first two columns in order, so the list reads in pairs: r0c0,
               // r0c1, r1c0, r1c1 and so on.
               foreach (DataRow dr in newsTable.Rows)
               {
                    output.Add(dr[0].ToString());
                    output.Add(dr[1].ToString());
               }
               return output;
          }
     }
}
