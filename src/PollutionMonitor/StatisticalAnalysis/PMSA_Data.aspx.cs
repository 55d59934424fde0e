/*
 * Backs the statistical-analysis page with three page methods. GetCompany and GetCity return
 * comma-joined name lists. GetData runs a year-on-year or trend query and renders the result as an
 * HTML table and chart XML. The literal QueryType text picks the query, and the literal ChartType
 * text picks the layout. The bar-chart text gives a multi-series chart, and anything else gives a
 * single-series graph of column 1. GetData returns the table first and the chart second, the
 * reverse of the history page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.UI;

namespace PollutionManageSystem.PollutionMonitor.StatisticalAnalysis
{
    /// <summary>
    /// 统计分析
    /// </summary>
    public class PMSA_Data : BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        #region UI事件
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 获取公司名称
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public static string GetCompany()
        {
            string strHTML = "";
            DataTable dt = mInfo.GetAllCompanyName();
            foreach (DataRow dr in dt.Rows)
            {
                // Column 1 holds the company name; names are joined with commas and the trailing
                // comma is cut, so no companies gives an empty string.
                strHTML += dr[1].ToString() + ",";
            }
            if (strHTML.Length > 0)
            {
                strHTML = strHTML.Substring(0, strHTML.Length - 1);
            }
            return strHTML;
        }

        /// <summary>
        /// 获取城市
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public static string GetCity()
        {
            string strHTML = "";
            DataTable dt = mInfo.GetCity();
            foreach (DataRow dr in dt.Rows)
            {
                // Cities come from column 0, joined the same way as company names.
                strHTML += dr[0].ToString() + ",";
            }
            if (strHTML.Length > 0)
            {
                strHTML = strHTML.Substring(0, strHTML.Length - 1);
            }
            return strHTML;
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="CodeName">企业名称</param>
        /// <param name="Para">参数</param>
        /// <param name="ParaType">参数类型</param>
        /// <param name="Type">数据类型</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="QueryType">查询类型</param>
        /// <param name="ChartType">图标类型</param>
        /// <returns></returns>
        [WebMethod]
        public static List<string> GetData(string CodeName, string Para, int ParaType, int Type, string StartTime, string EndTime, string QueryType, string ChartType)
        {
            List<string> result = new List<string>();
            DataTable dt = new DataTable();
            // The year-on-year text passes only StartTime; the trend comparison text passes both
            // times. Any other text leaves dt as the empty table created above, with no columns.
            switch (QueryType)
            {
                case "同比查询":
                    dt = mInfo.GetData(CodeName, Para, ParaType, Type, StartTime);
                    break;
                case "趋势对比查询":
                    dt = mInfo.GetData(CodeName, Para, ParaType, Type, StartTime, EndTime);
                    break;
            }
            StringBuilder strChart = new StringBuilder();
            StringBuilder strTable = new StringBuilder();
            // Column 0 is the time label and every later column a series. With zero columns the
            // bar-chart branch emits an empty table and a chart with no data, while the other
            // branch needs at least two columns for Columns[1].
            int Count = dt.Columns.Count;
            #region chart的柱形图
            // Matched against the literal bar-chart text; any other ChartType, including null,
            // falls to the single-series graph below.
            if (ChartType == "柱形图")
            {
                strTable.Append("<table  class=\"table1\"> <tr>");
                strChart.AppendFormat("<chart caption='{0}' xAxisName='{1}' yAxisName='{2}' showValues='0' palette='2' shownames='1'  showBorder='0' bgColor='#e5edf2' bgAlpha='100' legendBorderAlpha='0' useRoundEdges='1' numdivlines='9' lineThickness='2' anchorRadius='3' anchorBgAlpha='50' showAlternateVGridColor='1' numVisiblePlot='12' labelStep='2' decimalPrecision='0' formatNumberScale='0' baseFont='Arial' baseFontSize='12'  legendAllowDrag='1' interactiveLegend='1' >", "时间", "", "");
                strChart.Append("<categories>");
                
                for (int i = 0; i < Count; i++)
                {
                    strTable.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode(dt.Columns[i].ColumnName));
                }
                strTable.Append("</tr>");
                foreach (DataRow dr in dt.Rows)
                {
                    strChart.AppendFormat(" <category label='{0}' />", HttpUtility.HtmlEncode(dr[0].ToString()));
                    if (dt.Rows.IndexOf(dr) % 2 == 1)
                        strTable.Append("<tr class=\"alt\">");
                    else
                        strTable.Append("<tr>");
                    for (int i = 0; i < Count; i++)
                    {
                        strTable.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(dr[i].ToString()));
                    }
                    strTable.Append("</tr>");
                }
                strTable.Append("</table>");
                strChart.Append("</categories>");

                // One dataset per column after the time column, written with no Color attribute,
                // unlike the graph branch.
                for (int i = 1; i < Count; i++)
                {
                    strChart.AppendFormat(" <dataset seriesName='{0}'>", HttpUtility.HtmlEncode(dt.Columns[i].ColumnName));
                    foreach (DataRow dr in dt.Rows)
                    {
                        strChart.AppendFormat(" <set value='{0}' />", HttpUtility.HtmlEncode(dr[i].ToString()));
                    }
                    strChart.Append("</dataset>");
                }
                strChart.Append("</chart>");
            }
            #endregion
            else
            {
                // Twelve bar colours; entries include their own quotes because color= is written
                // unquoted below.
                string[] ColsColor ={"'adc3d8   '",
                                     "'bb992d   '",
                                     "'849e30   '",
                                     "'d6966a   '",
                                     "'288081   '",
                                     "'a54d4c '",
                                     "'885d8a   '",
                                     "'68844a   '",
                                     "'bcb857   '",
                                     "'4194be   '",
                                     "'892e33   '",
                                     "'857498'"
                                    };
                // Only columns 0 and 1 are shown in this branch; any later columns are ignored.
                strTable.AppendFormat("<table style=\"width:100%;\"><tr><th>{0}</th><th>{1}</th></tr>", "时间",HttpUtility.HtmlEncode(dt.Columns[1].ColumnName));
                strChart.AppendFormat("<graph caption='{0}' xAxisName='{1}' yAxisName='{2}' showNames='1' decimalPrecision='0' formatNumberScale='0'>", "", "时间", HttpUtility.HtmlEncode(dt.Columns[1].ColumnName));

                foreach (DataRow dr in dt.Rows)
                {
                    strTable.AppendFormat("<tr><td>{0}</td><td>{1}</td></tr>", HttpUtility.HtmlEncode(dr[0].ToString()),HttpUtility.HtmlEncode(dr[1].ToString()));
                    // Colours cycle by row index modulo 12, so the 13th row (index 12) reuses the
                    // first colour.
                    strChart.AppendFormat("<set name='{0}' value='{1}' color={2} />", HttpUtility.HtmlEncode(dr[0].ToString()), HttpUtility.HtmlEncode(dr[1].ToString()), ColsColor[dt.Rows.IndexOf(dr) % ColsColor.Length]);
                }
                strChart.AppendFormat("</graph>");
                strTable.Append("</table>");

            }
            // Table first, chart second; callers read the result by position.
            result.Add(strTable.ToString());
            result.Add(strChart.ToString());
            return result;
        }
        #endregion
    }
}
