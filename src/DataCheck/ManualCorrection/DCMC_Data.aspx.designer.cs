namespace PollutionManageSystem.DataCheck.ManualCorrection
{
    public partial class DCMC_Data
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.DropDownList Dl_Param;
        protected global::System.Web.UI.WebControls.DropDownList Dl_Year;
        protected global::System.Web.UI.WebControls.DropDownList Dl_Month;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.ImageButton Ib_FirstPage;
        protected global::System.Web.UI.WebControls.ImageButton Ib_UpPage;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton3;
        protected global::System.Web.UI.WebControls.ImageButton Ib_DownPage;
        protected global::System.Web.UI.WebControls.ImageButton Ib_LastPage;
    }
}
