/*
 * Serves the historical-data page for one discharge outlet. On first load the outlet ID and type
 * are copied from session into hidden fields. GetParam turns the outlet's pollutant names into
 * select options. The static page method GetData turns a queried DataTable into chart XML plus an
 * HTML table. GetData expects value columns at odd positions, each followed by a status flag
 * column, and returns the chart first and the table second.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.WebControls;

namespace PollutionManageSystem.PollutionMonitor.HistoryData
{
    /// <summary>
    /// 历史数据分析
    /// </summary>
    public class PMHD_Data : BasePage
    {
        #region UI定义
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.HiddenField HiddenExportID;
        protected System.Web.UI.WebControls.HiddenField HiddenExportType;
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Both session entries must already be set; if either is missing the indexer
                // returns null and ToString throws.
                HiddenExportID.Value = Session["CurrentExportID"].ToString();
                HiddenExportType.Value = Session["CurrentExportType"].ToString();
            }
        }

        /// <summary>
        /// 参数
        /// </summary>
        /// <returns></returns>
        public string GetParam()
        {

            // Reads the session again rather than the hidden fields, so the options follow the
            // current session even when this runs during a postback render.
            HiddenExportID.Value = Session["CurrentExportID"].ToString();
            HiddenExportType.Value = Session["CurrentExportType"].ToString();
            string Result = "";
            DataTable dt = mInfo.GetExportPollutantName(HiddenExportID.Value, HiddenExportType.Value);
            if (dt == null)
            {
                return null;
            }
            foreach (DataRow dr in dt.Rows)
            {
                // Value and visible text are the same encoded pollutant name; an outlet with no
                // pollutants yields an empty string, while a null table yields null.
                Result += string.Format("<option value=\"{0}\">{0}</option>", HttpUtility.HtmlEncode(dr[0].ToString()));
            }
            return Result;
        }

        /// <summary>
        /// 获取排口数据并返回Tables的LIST与表格
        /// </summary>
        /// <param name="ExportID">排口ID</param>
        /// <param name="ExportType">排口类型</param>
        /// <param name="CodeName">企业名称</param>
        /// <param name="DataType">数据类型</param>
        /// <param name="QueryType">查询类型</param>
        /// <param name="strParam">参数</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns>返回ChartData表格包含在List 中</returns>
        [WebMethod]
        public static List<string> GetData(string ExportID, string ExportType, string CodeName, int DataType, int QueryType, string strParam, string StartTime, string EndTime)
        {
            // Series colours indexed by column position; each entry carries its own single quotes
            // because the Color attribute below is written without them.
            string[] ColsColor ={"'e60012'",
                                 "'   097c25  '",
                                 "' f39800 '",
                                 "'  00a0e9'",
                                 "'D64646'",
                                 "'af84af   '",
                                 "'d98585   '",
                                 "'56acad'",
                                 "'f0ac7f   '",
                                 "'acc756   '",
                                 "'e9c75b   '",
                                 "'bad3e7 '"
                                };
            StringBuilder strChart = new StringBuilder();
            StringBuilder strTable = new StringBuilder();
            List<string> strHTML = new List<string>();
            DataTable dt = mInfo.GetData(ExportID, ExportType, CodeName, DataType, QueryType, strParam, StartTime, EndTime);
            int Count = dt.Columns.Count;
            strTable.Append("<table class=\"table1\" id=\"customers\"> <tr>");
            // The caption is the time label; the x-axis name is the company name when QueryType is
            // 2, otherwise the selected parameter.
            strChart.AppendFormat("<chart caption='{0}' xAxisName='{1}' yAxisName='{2}' showBorder='0' bgColor='#e5ecf2' bgAlpha='100' showValues='0' palette='2' shownames='1'   legendBorderAlpha='0' useRoundEdges='1' numdivlines='9' lineThickness='1' anchorRadius='3' anchorBgAlpha='50' showAlternateVGridColor='1' numVisiblePlot='12' labelStep='1' decimalPrecision='0' formatNumberScale='0' baseFont='Arial' baseFontSize='12'  legendAllowDrag='1' interactiveLegend='1' >", "时间", HttpUtility.HtmlEncode(QueryType == 2 ? CodeName : strParam), "");
            strChart.Append("<categories>");
            for (int i = 0; i < Count; i++)
            {
                // Only column 0 (time) and odd columns (values) get headers; each even column
                // after 0 is the status flag for the value column before it.
                if (i % 2 == 1 || i == 0)
                    strTable.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode(dt.Columns[i].ColumnName));
            }
            strTable.Append("</tr>");
            foreach (DataRow dr in dt.Rows)
            {
                strChart.AppendFormat(" <category label='{0}' />", HttpUtility.HtmlEncode(dr[0].ToString()));
                // Rows at index 1, 3, 5 and so on get the alt class for striping.
                if (dt.Rows.IndexOf(dr) % 2 == 1)
                    strTable.Append("<tr class=\"alt\">");
                else
                    strTable.Append("<tr>");
                for (int i = 0; i < Count; i++)
                {
                    if (i % 2 == 1 || i == 0)
                    {
                        if (i != 0)
                        {
                            // The flag in the next column picks the cell style: "0" gives the
                            // limit-warning class, "1" a plain cell, "-1" the noexist class, and
                            // any other value writes no cell. For columns Time, COD, CODFlag, NH3,
                            // NH3Flag, i=1 reads CODFlag and i=3 reads NH3Flag.
                            switch (dr[i + 1].ToString())
                            {
                                case "0": 
                                    strTable.AppendFormat("<td class='warning'>{0}</td>", HttpUtility.HtmlEncode(dr[i].ToString())); break; 
                                case "1":
                                    strTable.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(dr[i].ToString())); break; 
                                case "-1":
                                    strTable.AppendFormat("<td class='noexist'>{0}</td>", HttpUtility.HtmlEncode(dr[i].ToString())); break; 
                            }
                        }
                        else
                        {
                            strTable.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(dr[i].ToString()));
                        }
                    }
                }
                strTable.Append("</tr>");
            }
            strTable.Append("</table>");
            strChart.Append("</categories>");
            if (QueryType == 2)
            {
                // For QueryType 2 only column 1 is plotted, matching the company-name axis set
                // above.
                Count = 2;
            }
            // One dataset per odd column, so flag columns are never plotted; ColsColor has 12
            // entries, covering column indexes up to 11.
            for (int i = 1; i < Count; i++)
            {
                if (i % 2 == 1)
                {
                    strChart.AppendFormat(" <dataset seriesName='{0}' Color={1}>", HttpUtility.HtmlEncode(dt.Columns[i].ColumnName), ColsColor[i]);
                    foreach (DataRow dr in dt.Rows)
                    {
                        strChart.AppendFormat(" <set value='{0}' />", HttpUtility.HtmlEncode(dr[i].ToString()));
                    }
                    strChart.Append("</dataset>");
                }
            }
            strChart.Append("</chart>");
            // Callers read the result by position: index 0 is the chart XML, index 1 the table
            // HTML.
            strHTML.Add(strChart.ToString());
            strHTML.Add(strTable.ToString());
            return strHTML;
        }
    }

}
