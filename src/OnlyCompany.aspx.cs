/*
 * Renders city and company lists and answers client calls with two-column string arrays. It uses
 * the same data calls as the company list page, but builds no tree and writes no session values.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Web.Services;

using PollutionManageSystem;

namespace PollutionManageSystem
{
     public partial class OnlyCompany : BasePage
     {
          protected void Page_Load(object sender, EventArgs e)
          {
          }

          /// <summary>
          /// One item per city, with the first column used as the image title and as plain text
          /// after the image.
          /// </summary>
          public string GetCity()
          {
               string output = "";
               DataTable dt = mInfo.GetCity();
               foreach (DataRow dr in dt.Rows)
               {
                    output += string.Format("<li style=\"padding:4px;\"><img class=\"ImageCity\" name=\"\" alt=\"no\" src=\"../../Images/open.png\" title=\"{0}\"/>{0}</li>", dr[0].ToString());
               }
               return output;
          }

          /// <summary>
          /// Puts the first two columns of each row into an n×2 array; no rows gives 0×2.
          /// </summary>
          public static string[,] GetCity(string SourceID)
          {
               DataTable dt = mInfo.GetCity(SourceID);
               string[,] output = new string[dt.Rows.Count, 2];
               for (int i = 0; i < dt.Rows.Count; i++)
               {
                    output[i, 0] = dt.Rows[i][0].ToString();
                    output[i, 1] = dt.Rows[i][1].ToString();
               }
               return output;
          }

          /// <summary>
          /// One label per company: the second column is the text and the first is its title.
          /// </summary>
          public string GetCompany()
          {
               string output = "";
               DataTable dt = mInfo.GetAllCompanyName();
               foreach (DataRow dr in dt.Rows)
               {
                    output += string.Format("<li style=\"padding:4px;\"><label title=\"{1}\">{0}</label></li>", dr[1].ToString(), dr[0].ToString());
               }
               return output;
          }


          /// <summary>
          /// Returns the given city's companies as an n×2 array of the first two columns.
          /// </summary>
          [WebMethod]
          public static string[,] GetCityCompany(string city)
          {
               DataTable dt = mInfo.GetAllCompanyName(city);
               string[,] output = new string[dt.Rows.Count, 2];
               for (int i = 0; i < dt.Rows.Count; i++)
               {
                    output[i, 0] = dt.Rows[i][0].ToString();
                    output[i, 1] = dt.Rows[i][1].ToString();
               }
               return output;
          }

          /// <summary>
          /// Returns the first row's first two columns in a three-slot array whose third slot stays
          /// null; an empty table throws.
          /// </summary>
          [WebMethod]
          public static string[] Initial()
          {
               DataTable dt = mInfo.GetCompanyExport();
               string[] output = new string[3];
               output[0] = dt.Rows[0][0].ToString();
               output[1] = dt.Rows[0][1].ToString();
               return output;
          }
     }
}
