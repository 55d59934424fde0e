/*
 * Shows one company's environmental assessment details. Page_Load keeps the company ID from
 * session in a hidden field. GetCompanyInfo renders every column of every info row as table cells.
 * GetImageList lists the assessment files and writes each file's bytes to a PNG under
 * ~/CompanyImage.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PollutionManageSystem.PollutionInfo.CompanyInfo
{
    /// <summary>
    /// 企业信息-环评信息
    /// </summary>
    public class PICI_Company : BasePage
    {
        #region UI定义
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.HiddenField HiddenCompanyID;
        #endregion

        #region UI事件
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Throws if the session has no CurrentCompanyID; the hidden field then carries the
                // ID across postbacks for the two render methods.
                HiddenCompanyID.Value = Session["CurrentCompanyID"].ToString();
            }
            
        }
        #endregion

        /// <summary>
        /// 企业信息
        /// </summary>
        /// <returns></returns>
        public string GetCompanyInfo()
        {
            string Result = "";
            DataTable dt = mInfo.GetCompanyInfo(HiddenCompanyID.Value);
            if (dt == null) return null;
            Result += "<table class=\"table_neiye_liebiao\">";
            foreach (DataRow dr in dt.Rows)
            {
                Result += "<tr>";
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    Result += string.Format("<td>{0}</td>", HttpUtility.HtmlEncode(dr[i].ToString()));
                }
                Result += "</tr>";
            }
            Result += "</table>";
            return Result;
        }

        /// <summary>
        /// 企业环评文件
        /// </summary>
        /// <returns></returns>
        public string GetImageList()
        {
            string Result = "";
            DataTable dt = mInfo.GetCompanyImageInfo(HiddenCompanyID.Value);
            if (dt == null) return null;
            foreach (DataRow dr in dt.Rows)
            {
                // Column 1 is the visible name; column 0 becomes both the tooltip and the PNG file
                // name.
                Result += string.Format("<label title=\"{1}\">{0}</label> &nbsp;", HttpUtility.HtmlEncode(dr[1].ToString()), HttpUtility.HtmlEncode(dr[0].ToString()));
                //读取图像
                byte[] img = (byte[])dr[2];
                // Any existing file is deleted and rewritten on each render, and any I/O error is
                // ignored so the label list is still returned.
                string path = Server.MapPath(string.Format("~/CompanyImage/{0}.png", dr[0].ToString()));
                try
                {
                    if (System.IO.File.Exists(path))
                    {
                        System.IO.File.Delete(path);
                    }
                    //往相应路劲写入文件
                    System.IO.File.WriteAllBytes(path, img);
                }
                catch (System.Exception)
                {
                }
            }
            return Result;
        }
    }
}
