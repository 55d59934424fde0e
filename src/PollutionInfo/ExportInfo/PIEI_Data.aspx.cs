/*
 * Shows basic and quota information for the outlet selected in session. The first load copies the
 * export ID and type from session into hidden fields. GetExportInfo reads them from there to build
 * two HTML tables.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace PollutionManageSystem.PollutionInfo.ExportInfo
{
    public partial class PIEI_Data : PollutionManageSystem.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // The hidden fields carry these values across postbacks, which skip this block.
                this.HiddenExportID.Value = Session["CurrentExportID"].ToString();
                this.HiddenExportType.Value = Session["CurrentExportType"].ToString();
            }
        }

        /// <summary>
        /// Returns null when no data set comes back. Table 0 is printed as bare rows, and table 1
        /// gets a header row of column names; cell text is HTML-encoded. The data set must hold at
        /// least two tables.
        /// </summary>
        public String GetExportInfo()
        {
            String output = "";
            DataSet dsInfo = mInfo.GetExportInfo(HiddenExportID.Value, HiddenExportType.Value);
            if (dsInfo == null)
                return null;
            DataTable dtBasicInfo = dsInfo.Tables[0];
            DataTable dtQuotaInfo = null;
            output += "<table class=\"table_neiye_liebiao\">";
            foreach (DataRow row in dtBasicInfo.Rows)
            {
                output += "<tr>";
                for (int i = 0; i < dtBasicInfo.Columns.Count; i++)
                {
                    output += String.Format("<td>{0}</td>", HttpUtility.HtmlEncode(row[i].ToString()));
                }
                output += "</tr>";
            }
            output += "</table>";
            output += "<br \\>";
            dtQuotaInfo = dsInfo.Tables[1];
            output += "<table class=\"table_neiye_liebiao\">";
            for (int i = 0; i < dtQuotaInfo.Columns.Count; i++)
            {
                output += String.Format("<th>{0}</th>", dtQuotaInfo.Columns[i].ColumnName);
            }
            foreach (DataRow row in dtQuotaInfo.Rows)
            {
                output += "<tr>";
                for (int i = 0; i < dtQuotaInfo.Columns.Count; i++)
                {
                    output += String.Format("<td>{0}</td>", HttpUtility.HtmlEncode(row[i].ToString()));
                }
                output += "</tr>";
            }
            output += "</table>";
            return output;
        }
    }
}
