/*
 * Drives the real-time monitoring page for the outlet held in session. On first load, Page_Load
 * stores the outlet ID and type, the pollutant count and the comma-joined pollutant names in
 * hidden fields. GetHtml then uses that count to emit one empty panel per pollutant. The static
 * page method GetData takes the outlet and the comma-joined names and returns, per pollutant,
 * graph XML and an HTML table.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.WebControls;

namespace PollutionManageSystem.PollutionMonitor.RealMonitor
{
    /// <summary>
    /// 数据监控
    /// </summary>
    public class PMRM_Data : BasePage
    {
        #region 变量定义
        /// <summary>
        /// Set only inside the first-load branch of Page_Load; on a postback they remain null,
        /// since instance fields do not survive between requests.
        /// </summary>
        string ExportID;
        string ExportType;
        #endregion
        #region UI定义
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.HiddenField HiddenPollutionCount;
        protected System.Web.UI.WebControls.HiddenField HiddenExportID;
        protected System.Web.UI.WebControls.HiddenField HiddenExportType;
        protected System.Web.UI.WebControls.HiddenField HiddenExportPollution;
        #endregion
        #region 事件
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ExportID = Session["CurrentExportID"].ToString();
                ExportType = Session["CurrentExportType"].ToString();
                HiddenExportID.Value = ExportID;
                HiddenExportType.Value = ExportType;
                // The count sizes the panel layout in GetHtml and comes from a separate query from
                // the name list built below.
                HiddenPollutionCount.Value = mInfo.GetExportPollutantCount(ExportID, ExportType).ToString();
                DataTable dt = mInfo.GetExportPollutantName(ExportID, ExportType);
                if (dt == null)
                {
                    // A null name table leaves HiddenExportPollution unset, while the count above
                    // has already been stored.
                    return;
                }
                else
                {
                    string Names = "";
                    foreach (DataRow dr in dt.Rows)
                    {
                        Names += dr[0].ToString();
                        Names += ",";
                    }
                    if (Names.Length > 0)
                    {
                        // Drops the trailing comma, so names A and B become "A,B" and no rows give
                        // an empty string.
                        Names = Names.Substring(0, Names.Length - 1);
                    }
                    HiddenExportPollution.Value = Names;
                }
            }
        }

        /// <summary>
        /// 从数据库中获取数据
        /// </summary>
        /// <param name="ExportID">排口</param>
        /// <param name="ExportType">排口类型</param>
        /// <param name="PollutionName">参数</param>
        /// <returns>返回字符串数组</returns>
        [WebMethod]
        public static string[,] GetData(string ExportID, string ExportType, string PollutionName)
        {
            string[] ColsColor ={"'e60012'",
                                 "'   097c25  '",
                                 "' f39800 '",
                                 "'  00a0e9'",
                                 "'D64646'",
                                 "'8E468E'",
                                 "'588526'",
                                 "'B3AA00'",
                                 "'008ED6'",
                                 "'9D080D'",
                                 "'A186BE'"
                                };
            DataSet ds = mInfo.GetRealTimeData(PollutionName, ExportID, ExportType);
            // One row per DataSet table: column 0 holds the graph XML, column 1 the table HTML.
            string[,] output = new string[ds.Tables.Count, 2];
            foreach (DataTable dt in ds.Tables)
            {

                StringBuilder strXml = new StringBuilder();
                StringBuilder strTable = new StringBuilder();
                // The label is the name at the same position as this table in the DataSet. Tables
                // must therefore arrive in the order of the comma-separated names, and there must
                // be at least as many names as tables.
                strTable.AppendFormat("<label class=\"pollutiontitle\">{0}</label>", HttpUtility.HtmlEncode(PollutionName.Split(',')[ds.Tables.IndexOf(dt)]));
                // Each table is read as column 0 time, column 1 value, column 2 upper limit and
                // column 3 lower limit; the value column's name becomes the header and the y-axis
                // name.
                strTable.AppendFormat("<table class=\"table\"><tr><th>{0}</th><th>{1}</th></tr>", "时间", HttpUtility.HtmlEncode(dt.Columns[1].ColumnName));
                strXml.AppendFormat("<graph caption='{0}' xAxisName='{1}' yAxisName='{2}' showBorder='0' bgColor='#e5edf2' chartLeftMargin='0' bgAlpha='100' showNames='1' decimalPrecision='0' formatNumberScale='0' labelStep='2' >", HttpUtility.HtmlEncode(PollutionName.Split(',')[ds.Tables.IndexOf(dt)]), "时间", HttpUtility.HtmlEncode(dt.Columns[1].ColumnName));
                foreach (DataRow dr in dt.Rows)
                {
                    if (dt.Rows.IndexOf(dr) % 2 == 1)
                        strTable.AppendFormat("<tr class=\"alt\"><td>{0}</td><td>{1}</td></tr>", HttpUtility.HtmlEncode(dr[0].ToString()), HttpUtility.HtmlEncode(dr[1].ToString()));
                    else
                        strTable.AppendFormat("<tr><td>{0}</td><td>{1}</td></tr>", HttpUtility.HtmlEncode(dr[0].ToString()), HttpUtility.HtmlEncode(dr[1].ToString()));
                    // The colour is picked by row index, wrapping after the 11 entries of ColsColor.
                    strXml.AppendFormat("<set name='{0}' value='{1}' color={2} />", HttpUtility.HtmlEncode(dr[0].ToString()), HttpUtility.HtmlEncode(dr[1].ToString()), ColsColor[dt.Rows.IndexOf(dr) % ColsColor.Length]);
                }
                // An empty table gets no trendlines, since the limits live in row 0.
                if (dt.Rows.Count > 0)
                {
                    strXml.Append("<trendlines>");
                    // Limits are read from the first row only; an empty limit draws no line, and
                    // with both empty an empty trendlines element remains.
                    if (!string.IsNullOrEmpty(dt.Rows[0][2].ToString()))
                    {
                        strXml.AppendFormat(" <line startValue='{0}' color='ea3f52' displayValue='上限值' showOnTop='1' thickness='2'/>", HttpUtility.HtmlEncode(dt.Rows[0][2].ToString()));
                    }
                    if (!string.IsNullOrEmpty(dt.Rows[0][3].ToString()))
                    {
                        strXml.AppendFormat(" <line startValue='{0}' color='ea3f52' displayValue='下限值' showOnTop='1' thickness='2' dashed='1'/>", HttpUtility.HtmlEncode(dt.Rows[0][3].ToString()));
                    }
                    strXml.Append("</trendlines>");
                }

                strXml.AppendFormat("</graph>");
                strTable.Append("</table>");
                output[ds.Tables.IndexOf(dt), 0] = strXml.ToString();
                output[ds.Tables.IndexOf(dt), 1] = strTable.ToString();
            }
            return output;
        }
        /// <summary>
        /// 预定义动态加载div的模型框架
        /// </summary>
        /// <returns>返回模型字符串</returns>
        public string GetHtml()
        {
            StringBuilder style = new StringBuilder();
            // The count comes from the hidden field set in Page_Load, which posts back with the
            // form. An empty value makes Convert.ToInt32 throw, and 0 yields no panels.
            int Count = Convert.ToInt32(HiddenPollutionCount.Value);
            for (int i = 0; i < Count; i++)
            {
                // Panel i gets ids div{i}, tx{i}, lb{i}, tx_label{i} and lb_label{i}, so a count
                // of 3 gives div0 to div2; lb{i} starts hidden.
                style.AppendFormat("<div id=\"div{0}\" class=\"data\" style=\"float: left; border:1px #a4b3bd solid;margin-right:10px;margin-bottom:5px;", i);
                style.AppendFormat(
                " \">");
                style.AppendFormat("  <div style=\"background-color: #e3e6e8;\">");
                style.AppendFormat("     <div style=\"background-color: #e3e6e8;\">");
                style.AppendFormat("              <div id=\"tx{0}\" style=\"background-color: #e3e6e8;\">", i);
                style.AppendFormat("              </div>");
                style.AppendFormat("          <div id=\"lb{0}\" style=\"display: none;background-color: #e5edf2;\">", i);
                style.AppendFormat("          </div>");
                style.AppendFormat("      </div>");
                style.AppendFormat("     <div style=\"height:30px; background-color:#d4e0e7;\">");
                style.AppendFormat("        <img alt=\"\" src=\"../../Images/tuxing1.png\" id=\"tx_label{0}\" style=\"margin-right:5px;margin-left:10px;margin-top:5px;\" />", i);
                style.AppendFormat("        <img alt=\"\" src=\"../../Images/liebiao.png\" id=\"lb_label{0}\" style=\"margin-top:5px;\" />", i);
                style.AppendFormat("    </div>");
                style.AppendFormat(" </div>");
                style.AppendFormat("</div>");
            }
            return style.ToString();
        }
        #endregion
    }
}
