/*
 * Real-time alarm view for the company stored in session. Page_Load copies CurrentCompanyID into a
 * hidden field on first request. The client calls the GetData page method with that ID and gets
 * back two HTML fragments built from the last ten minutes of data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;
using System.Web.Services;

namespace PollutionManageSystem.WarningMonitor.RealMonitor
{
    public partial class WMRM_Data : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Reading the session value throws if no company was chosen before this page
                // loads.
                this.HiddenCompanyID.Value = Session["CurrentCompanyID"].ToString();
            }
        }

        /// <summary>
        /// Fixed list of six column keys, returned in this order.
        /// </summary>
        public string[] GetRowHeader()
        {
            string[] output = new string[]{    "Code"                ,  
                                                                            "Cou"          ,   
                                                                            "DataTime"      ,    
                                                                            "MN"       ,   
                                                                            "Index" ,
                                                                            "Image"     };
            return output;
        }

        [WebMethod]
        public static List<string> GetData(string CompanyID)
        {
            // The window runs from ten minutes before now until now; if the query returns null, so
            // does this method.
            DataSet ds = mInfo.GetWarningRealData(CompanyID, DateTime.Now.AddMinutes(-10), DateTime.Now);
            if (ds == null)
                return null;
            DataTable dt = ds.Tables[0];
            StringBuilder output = new StringBuilder();
            // result receives two entries in order: index 0 holds the first table's HTML and index
            // 1 the second's.
            List<String> result = new List<string>();

            int columnCount = dt.Columns.Count;
            if (dt.Rows.Count > 0)
            {
                // Every column of the first table is shown, with column names as headers and
                // HTML-encoded cells. An empty table yields a one-cell "无超标数据" placeholder table
                // instead.
                output.Append("<table class=\"table_neiye_liebiao\"> <tr>");
                for (int i = 0; i < columnCount; i++)
                {
                    output.AppendFormat("<th>{0}</th>", dt.Columns[i].ColumnName);
                }
                output.Append("</tr>");
                foreach (DataRow dr in dt.Rows)
                {
                    output.Append("<tr>");
                    for (int i = 0; i < columnCount; i++)
                    {
                        output.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(dr[i].ToString()));
                    }
                    output.Append("</tr>");
                }
                output.Append("</table>");
            }
            else
            {
                output.Append("<table class=\"table_neiye_liebiao\"> <tr><td>无超标数据</td></tr>");
                output.Append("</table>");
            }
            result.Add(output.ToString());
            dt = ds.Tables[1];
            output = new StringBuilder();
            columnCount = dt.Columns.Count;
            if (dt.Rows.Count > 0)
            {
                output.Append("<table class=\"table_neiye_liebiao\">");
                for (int i = 0; i < columnCount; i++)
                {
                    output.AppendFormat("<th>{0}</th>", dt.Columns[i].ColumnName);
                }
                // Each row renders only its first three columns, even though the header lists
                // every column. The third column picks an icon: exactly "0" shows diaoxian.png,
                // and any other value shows zhengchang.png. An empty table yields the "无掉线数据"
                // placeholder.
                foreach (DataRow dr in dt.Rows)
                {
                    output.Append("<tr>");
                    output.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(dr[0].ToString()));
                    output.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(dr[1].ToString()));
                    output.AppendFormat("<td><img alt=\"\" src=\"{0}\" /></td>", dr[2].ToString()=="0"?"../../Images/diaoxian.png":"../../Images/zhengchang.png");
                    output.Append("</tr>");
                }
                output.Append("</table>");
            }
            else
            {
                output.Append("<table class=\"table_neiye_liebiao\"> <tr><td>无掉线数据</td></tr>");
                output.Append("</table>");
            }
            result.Add(output.ToString());
            return result;
        }
    }
}
