/*
 * Shows one month of one pollutant's data for the outlet stored in session, ten rows per grid
 * page. The first load fills the parameter list and runs the query handler. BindData keeps the
 * whole result in view state, together with page size, page count and row count. The four image
 * buttons move CurrentPage and rebind only that page's slice. Session must already hold
 * CurrentExportID and CurrentExportType, or the first load throws.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace PollutionManageSystem.DataCheck.ManualCorrection
{
    public partial class DCMC_Data : PollutionManageSystem.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                Dl_Param.DataSource = mInfo.GetExportPollutantName(Session["CurrentExportID"].ToString(), Session["CurrentExportType"].ToString());
                Dl_Param.DataTextField = "Name";
                Dl_Param.DataBind();
                // Calling the handler directly shows data for the default year, month and first
                // parameter without a click.
                Button1_Click(sender, e);
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The range runs from midnight on the first of the chosen month to one second before
            // the next month starts; for February in a leap year it ends on the 29th at 23:59:59.
            DateTime start = new DateTime(Convert.ToInt32(Dl_Year.SelectedValue), Convert.ToInt32(Dl_Month.SelectedValue), 1);
            DataTable data = mInfo.GetData(Session["CurrentExportID"].ToString(), Session["CurrentExportType"].ToString(), "", Convert.ToInt32(DropDownList1.SelectedValue), 1, Dl_Param.SelectedValue, start.ToString("yyyy-MM-dd"), start.AddMonths(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"));
            BindData(data, "时间", Dl_Param.SelectedValue, "手工修正");
        }

        public void BindData(DataTable data, string XValue, string YValue, string ChartTitle)
        {
            if (data == null)
                return;
            this.SourceData = data;
            PageSize = 10;
            // Page count rounds up: 23 rows give ceil(2.3) = 3 pages, and 0 rows give 0.
            PageCount = Convert.ToInt32(Math.Ceiling(data.Rows.Count / Convert.ToDouble(PageSize)));
            RowCount = data.Rows.Count;
            CurrentPage = 1;
            BindCurrentPageData(CurrentPage);
        }

        private DataTable SourceData
        {
            get
            {
                return (DataTable)this.ViewState["DataTable"];
            }
            set
            {
                this.ViewState["DataTable"] = value;
            }
        }

        private void BindCurrentPageData(int Page)
        {
            // Clone copies only the schema, so the page slice starts with no rows.
            DataTable pageData = SourceData.Clone();
            // Copies rows from (Page-1)*PageSize up to, but not including, the smaller of
            // Page*PageSize and RowCount; page 3 of 23 rows copies indexes 20 to 22.
            for (int i = (Page - 1) * PageSize; i < ((Page - 1) * PageSize + PageSize > RowCount ? RowCount : (Page - 1) * PageSize + PageSize); i++)
            {
                pageData.Rows.Add(SourceData.Rows[i].ItemArray);
            }
            GridView1.DataSource = pageData;
            GridView1.DataBind();
        }

        /// <summary>
        /// These view-state properties unbox their values directly, so BindData must have set them
        /// before any paging handler reads them.
        /// </summary>
        private int CurrentPage
        {
            get
            {
                return (int)this.ViewState["PageIndex"];
            }
            set
            {
                this.ViewState["PageIndex"] = value;
            }
        }

        private int PageCount
        {
            get
            {
                return (int)this.ViewState["PageCount"];
            }
            set
            {
                this.ViewState["PageCount"] = value;
            }
        }

        private int RowCount
        {
            get
            {
                return (int)this.ViewState["RowCount"];
            }
            set
            {
                this.ViewState["RowCount"] = value;
            }
        }

        private int PageSize
        {
            get
            {
                return (int)this.ViewState["PageSize"];
            }
            set
            {
                this.ViewState["PageSize"] = value;
            }
        }

        private void FirstPage()
        {
            CurrentPage = 1;
            BindCurrentPageData(1);
        }

        private void LastPage()
        {
            // Math.Max keeps the page at 1 when there are no rows.
            CurrentPage = Math.Max(PageCount, 1);
            BindCurrentPageData(CurrentPage);
        }

        private void DownPage()
        {
            if (CurrentPage == this.PageCount)
                return;
            CurrentPage += 1;
            BindCurrentPageData(CurrentPage);
        }

        private void UpPage()
        {
            if (CurrentPage == 1)
                return;
            CurrentPage -= 1;
            BindCurrentPageData(CurrentPage);
        }

        protected void Ib_FirstPage_Click(object sender, ImageClickEventArgs e)
        {
            FirstPage();
        }

        protected void Ib_UpPage_Click(object sender, ImageClickEventArgs e)
        {
            UpPage();
        }

        protected void Ib_DownPage_Click(object sender, ImageClickEventArgs e)
        {
            DownPage();
        }

        protected void Ib_LastPage_Click(object sender, ImageClickEventArgs e)
        {
            LastPage();
        }
    }
}
