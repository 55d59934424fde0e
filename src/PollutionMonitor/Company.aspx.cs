/*
 * Renders every company name, or those of one city, as a checkbox row in an HTML table, followed by a row with a confirm
 * button, for inclusion in the page markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace PollutionManageSystem.PollutionMonitor
{
    public class Company : BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
       
        protected void Page_Load(object sender, EventArgs e)
        {
          
        }
       
        /// <summary>
        /// 取得所有公司名称
        /// </summary>
        /// <returns></returns>
        public string GetCompany()
        {
            return GetCompany(mInfo.GetAllCompanyName());
        }

        private string GetCompany(DataTable companies)
        {
            string Companystring = "";
            Companystring += "<table>";
            foreach (DataRow dr in companies.Rows)
            {
                Companystring += "<tr><td>";
                // Checkbox ids follow row position (Checkbox0, Checkbox1, ...), and the encoded
                // name from column 1 serves as both value and label.
                Companystring +="<input id=\"Checkbox"+companies.Rows.IndexOf(dr)+"\" type=\"checkbox\" value=\""+HttpUtility.HtmlEncode(dr[1].ToString())+"\" />"+HttpUtility.HtmlEncode(dr[1].ToString());
                Companystring += "</td></tr>";
            }
            // The button is plain client-side HTML with id Button1, so its clicks reach no server
            // handler in this class.
            Companystring += "<tr><td style=\"text-align:center;\"><input id=\"Button1\" type=\"button\" value=\"确定\" /></td></tr>";
            Companystring += "</table>";
            return Companystring;
        }

        public string GetCompany(string City)
        {
            return GetCompany(mInfo.GetAllCompanyName(City));
        }

    }
}
