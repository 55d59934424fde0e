/*
 * Builds a company navigator. Two methods emit dTree script blocks: one shows sources and their
 * outlets, the other groups them by division. Other methods render city and company list items,
 * and static page methods return two-column string arrays to client calls. Both tree builders
 * write a parent node only when its key changes from the previous row, so they rely on rows
 * arriving grouped, and both hand outlet nodes to tree. SetCurrentExport records the chosen
 * company, outlet and type in session, which the manual-correction, outlet-info and real-time
 * monitor pages read on first load.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Text;
using System.Data;
using System.Web.Services;
using PollutionManageSystem;

namespace PollutionManageSystem
{
     public partial class CompanyList : BasePage
     {
          protected void Page_Load(object sender, EventArgs e)
          {

          }

          /// <summary>
          /// Returns a script that builds tree d under root node 0, whose parent is -1, and writes
          /// it into the page. A source node is added under the root only when SourceID differs
          /// from the previous row. For rows (S1,O1), (S1,O2), (S2,O3) it emits S1, O1, O2, S2, O3.
          /// Rows for one source must therefore be consecutive.
          /// </summary>
          public string Initialize()
          {
               StringBuilder ModuleTree = new StringBuilder();
               ModuleTree.Append("<script type=\"text/javascript\">d = new dTree('d'); d.add(0, -1, '示例区域');");
               DataTable dt = mInfo.LeftCompany();
               string lastSourceID = "";
               foreach (DataRow dr in dt.Rows)
               {
                    if (dr["SourceID"].ToString() != lastSourceID)
                    {
                         lastSourceID = dr["SourceID"].ToString();
                         ModuleTree.AppendFormat("d.add('{0}','{1}','{2}','','','','Images/img/gongchang.png','Images/img/gongchang2.png');", dr["SourceID"].ToString(), 0, HttpUtility.JavaScriptStringEncode(dr["SourceName"].ToString()));
                    }
                    ModuleTree.Append(tree(dr, "d"));
               }
               ModuleTree.Append("document.write(d); </script>");

               return ModuleTree.ToString();
          }

          /// <summary>
          /// Three-level variant in tree dcity: root 0, then a node per division, then sources
          /// under their division, then outlets. Each division node uses the division text as both
          /// ID and label. Division and source nodes are written only when the value changes from
          /// the previous row, so rows must be ordered by division and then source. lastSourceID is
          /// not reset when the division changes.
          /// </summary>
          public string InitializeCity()
          {
               StringBuilder ModuleTree = new StringBuilder();
               ModuleTree.Append("<script type=\"text/javascript\">dcity = new dTree('dcity'); dcity.add(0, -1, '示例区域');");
               DataTable dt = mInfo.LeftCompanyAtCity();
               string lastSourceID = "";
               string lastDivision = "";
               foreach (DataRow dr in dt.Rows)
               {
                    if (dr["Division"].ToString() != lastDivision)
                    {
                         lastDivision = dr["Division"].ToString();
                         ModuleTree.AppendFormat("dcity.add('{0}','{1}','{2}');", dr["Division"].ToString(), 0, dr["Division"].ToString());
                         if (dr["SourceID"].ToString() != lastSourceID)
                         {
                              lastSourceID = dr["SourceID"].ToString();
                              ModuleTree.AppendFormat("dcity.add('{0}','{1}','{2}','','','','Images/img/gongchang.png','Images/img/gongchang2.png');", dr["SourceID"].ToString(), dr["Division"].ToString(), HttpUtility.JavaScriptStringEncode(dr["SourceName"].ToString()));
                         }
                    }
                    else 
                    {
                         if (dr["SourceID"].ToString() != lastSourceID)
                         {
                              lastSourceID = dr["SourceID"].ToString();
                              ModuleTree.AppendFormat("dcity.add('{0}','{1}','{2}','','','','Images/img/gongchang.png','Images/img/gongchang2.png');", dr["SourceID"].ToString(), dr["Division"].ToString(), HttpUtility.JavaScriptStringEncode(dr["SourceName"].ToString()));
                         }
                    }
                    ModuleTree.Append(tree(dr, "dcity"));
               }
               ModuleTree.Append("document.write(dcity); </script>");

               return ModuleTree.ToString();
          }

          /// <summary>
          /// Renders one outlet node as a child of the row's source in the named tree, or returns
          /// an empty string when OutID is empty. The outlet name is JavaScript-encoded for the
          /// quoted literal, and the outlet type is passed as the fifth add argument. The types
          /// "污水" and "废气" pick their own icons; other types get the tree's default.
          /// </summary>
          private string tree(DataRow dr, string treeid)
          {
               StringBuilder ModuleTree = new StringBuilder();
               if (!string.IsNullOrEmpty(dr["OutID"].ToString()))
               {
                    if (dr["OutType"].ToString() == "污水")
                         ModuleTree.AppendFormat("{4}.add('{0}','{1}','{2}','','{3}','','Images/img/wushui.png');", dr["OutID"].ToString(), dr["SourceID"].ToString(), HttpUtility.JavaScriptStringEncode(dr["OutLet"].ToString()), dr["OutType"].ToString(), treeid);
                    else if (dr["OutType"].ToString() == "废气")
                         ModuleTree.AppendFormat("{4}.add('{0}','{1}','{2}','','{3}','','Images/img/feiqi.png');", dr["OutID"].ToString(), dr["SourceID"].ToString(), HttpUtility.JavaScriptStringEncode(dr["OutLet"].ToString()), dr["OutType"].ToString(), treeid);
                    else
                         ModuleTree.AppendFormat("{4}.add('{0}','{1}','{2}','','{3}');", dr["OutID"].ToString(), dr["SourceID"].ToString(), HttpUtility.JavaScriptStringEncode(dr["OutLet"].ToString()), dr["OutType"].ToString(), treeid);
               }

               return ModuleTree.ToString();
          }

          /// <summary>
          /// One list item per row, using the first column as both the image title and the label;
          /// the image starts hidden.
          /// </summary>
          public string GetCity()
          {
               string output = "";
               DataTable dt = mInfo.GetCity();
               foreach (DataRow dr in dt.Rows)
               {
                    output += string.Format("<li style=\"padding:4px;\"><img class=\"ImageCity\" style=\"display:none;\" name=\"\" alt=\"no\" src=\"../../Images/open.png\" title=\"{0}\"/><label class=\"LabelCity\">{0}</label></li>", dr[0].ToString());
               }
               return output;
          }

          /// <summary>
          /// Copies the first two columns of each row into an n×2 array; an empty table gives a 0×2
          /// array.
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
          /// One item per company: the second column becomes the title and the label, and the first
          /// goes into the image's name attribute.
          /// </summary>
          public string GetCompany()
          {
               string output = "";
               DataTable dt = mInfo.GetAllCompanyName();
               foreach (DataRow dr in dt.Rows)
               {
                    output += string.Format("<li style=\"padding:4px;\"><img class=\"ImageCompany\" name=\"{1}\" alt=\"no\" src=\"../../Images/open.png\" title=\"{0}\"/><label class=\"LabelCompany\">{0}</label></li>", dr[1].ToString(), dr[0].ToString());
               }
               return output;
          }

          /// <summary>
          /// "废气" and "污水" select the gas or water query. Any other type keeps the empty new
          /// DataTable, so the caller gets a 0×2 array instead of an error.
          /// </summary>
          [WebMethod]
          public static string[,] GetExport(string CompanyID, string ExportType)
          {
               DataTable dt = new DataTable();
               switch (ExportType)
               {
                    case "废气":
                         dt = mInfo.GetGasExport(CompanyID);
                         break;
                    case "污水":
                         dt = mInfo.GetWaterExport(CompanyID);
                         break;
               }
               string[,] output = new string[dt.Rows.Count, 2];
               for (int i = 0; i < dt.Rows.Count; i++)
               {
                    output[i, 0] = dt.Rows[i][0].ToString();
                    output[i, 1] = dt.Rows[i][1].ToString();
               }
               return output;
          }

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
          /// EnableSession lets this static page method reach HttpContext.Current.Session, which is
          /// otherwise unavailable to the call.
          /// </summary>
          [WebMethod(EnableSession = true)]
          public static void SetCurrentExport(string CompanyID, string ExportID, string ExportType)
          {
               HttpContext.Current.Session["CurrentCompanyID"] = CompanyID;
               HttpContext.Current.Session["CurrentExportID"] = ExportID;
               HttpContext.Current.Session["CurrentExportType"] = ExportType;
          }

          /// <summary>
          /// Returns the first row's first two columns in a three-slot array whose third slot stays
          /// null; an empty table throws at Rows[0].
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
