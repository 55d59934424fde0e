/*
 * Declares the server controls of the company information form, each bound from the page markup by
 * its ID. There are text boxes for name, organisation code, address, coordinates, legal person,
 * commissioning date, bank, contacts, web and postal details. Drop-down lists cover region,
 * registration type, unit nature, scale and industry. The Btn_Add, Btn_Del, Btn_Alert and
 * Btn_Cancel buttons have click handlers below. The class inherits BasePage, so shared page
 * behaviour comes from there rather than from this class.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PollutionManageSystem.SystemManage.CompanyInfo
{
    /// <summary>
    /// 企业信息管理
    /// </summary>
    public class SMCI_Data : BasePage
    {
        #region UI定义
        /// <summary>
        /// Server-side form that must enclose every control below, otherwise their values and
        /// button clicks are not posted back to this class.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// 企业名称
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_Name;
        /// <summary>
        /// 组织机构代码
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_CompanyCode;
        /// <summary>
        /// 企业注册地址
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_Address;
        /// <summary>
        /// 企业所在地区
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList Dl_Country;
        /// <summary>
        /// 企业纬度
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_Latitude;
        /// <summary>
        /// 企业经度
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_Longitude;
        /// <summary>
        /// 注册类型
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList Dl_RegType;
        /// <summary>
        /// 单位性质
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList Dl_Type;
        /// <summary>
        /// 企业规模
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList Dl_Scale;
        /// <summary>
        /// 所属行业
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList Dl_Industry;
        /// <summary>
        /// 法人代表
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_LegalPerson;
        /// <summary>
        /// 法人电话
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_LegalPhone;
        /// <summary>
        /// 投产日期
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_CommissoningDate;
        /// <summary>
        /// 开户行
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_Bank;
        /// <summary>
        /// 银行账号
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_BankAccount;
        /// <summary>
        /// 企业负责人
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_Linkman;
        /// <summary>
        /// 联系电话
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_OfficePhone;
        /// <summary>
        /// 移动电话
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_Mobile;
        /// <summary>
        /// 传真
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_Fax;
        /// <summary>
        /// 电子邮箱
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_Email;
        /// <summary>
        /// 企业首页
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_CompanyUrl;
        /// <summary>
        /// 邮政编码
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_Postalcode;
        /// <summary>
        /// 环保英文
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_EPA;
        /// <summary>
        /// Like every control field here, it stays null unless the markup holds a control with this
        /// exact ID, so renaming either side breaks the binding.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_EnvironmentalistCou;
        /// <summary>
        /// 更新时间
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Tb_UpdateTime;
        /// <summary>
        /// Nothing in this class attaches the four Btn_*_Click handlers, so each button's OnClick
        /// attribute in the markup has to name its handler.
        /// </summary>
        protected System.Web.UI.WebControls.Button Btn_Add;
        protected System.Web.UI.WebControls.Button Btn_Del;
        protected System.Web.UI.WebControls.Button Btn_Alert;
        protected System.Web.UI.WebControls.Button Btn_Cancel;
        #endregion

        #region UI事件
        /// <summary>
        /// Runs on every request, first load and postback alike, before any button click handler.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // IsPostBack is false only on the first request, so setup placed here runs once and is
            // not repeated when a button posts the form back.
            if (!IsPostBack)
            {
                if (Session["CurrentCompanyID"] != null)
                {
                    ITextControl[] fields = Fields();
                    foreach (DataRow dr in mInfo.GetCompany(Session["CurrentCompanyID"].ToString()).Rows)
                        for (int i = 0; i < fields.Length; i++)
                            if (dr[i].ToString() != "")
                                fields[i].Text = dr[i].ToString();
                }
            }
        }
        /// <summary>
        /// 表单各项,顺序同企业表的各列
        /// </summary>
        private ITextControl[] Fields()
        {
            return new ITextControl[] { Tb_Name, Dl_Country, Tb_CompanyCode, Tb_Address, Tb_Latitude, Tb_Longitude, Dl_RegType, Dl_Type, Dl_Scale, Dl_Industry,
                Tb_LegalPerson, Tb_LegalPhone, Tb_CommissoningDate, Tb_Bank, Tb_BankAccount, Tb_Linkman, Tb_OfficePhone, Tb_Mobile, Tb_Fax, Tb_Email,
                Tb_CompanyUrl, Tb_Postalcode, Tb_EPA, Tb_EnvironmentalistCou, Tb_UpdateTime };
        }

        private object[] Values()
        {
            Tb_UpdateTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return Array.ConvertAll(Fields(), field => (object)field.Text);
        }
        /// <summary>
        /// Raised after Page_Load on the postback caused by Btn_Add; by then the posted control
        /// values are already loaded into the fields.
        /// </summary>
        protected void Btn_Add_Click(object sender, EventArgs e)
        {
            mInfo.AddCompany(Values());
        }

        protected void Btn_Del_Click(object sender, EventArgs e)
        {
            mInfo.DeleteCompany(Tb_CompanyCode.Text);
        }

        protected void Btn_Alert_Click(object sender, EventArgs e)
        {
            mInfo.AlterCompany(Values());
        }

        protected void Btn_Cancel_Click(object sender, EventArgs e)
        {
            foreach (ITextControl field in Fields())
            {
                if (field is ListControl)
                    ((ListControl)field).SelectedIndex = 0;
                else
                    field.Text = "";
            }
        }
        #endregion
    }
}
