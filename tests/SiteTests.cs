/*
 * Drives the running site over HTTP, with the base address from PMS_SITE or a local default, and
 * checks each page's output against the stored sample data. The client keeps cookies, so the
 * outlet set by Choose through the CompanyList page method stays in the session for later requests
 * of the same test. Submit imitates Web Forms postbacks by resending the hidden state fields of
 * the previous response with the named controls, so each postback needs the page returned by the
 * step before it.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace PollutionManageSystem.Tests
{
     /// <summary>
     /// 经 start.sh 启动的站点(PMS_SITE,默认 http://127.0.0.1:8090/)测试各页面的输出方法
     /// </summary>
     public class SiteTests
     {
          /// <summary>
          /// The cookie container keeps the session cookie between requests; xUnit makes a new
          /// instance, and so a new client and session, for every test.
          /// </summary>
          private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
          {
               BaseAddress = new Uri(Environment.GetEnvironmentVariable("PMS_SITE") ?? "http://127.0.0.1:8090/")
          };

          private string Get(string url)
          {
               // .Result blocks until the response arrives; any status other than 200 fails the
               // test before the body is read.
               HttpResponseMessage r = client.GetAsync(url).Result;
               Assert.Equal(HttpStatusCode.OK, r.StatusCode);
               return r.Content.ReadAsStringAsync().Result;
          }

          private string Post(string url, string json)
          {
               // Sends the body as application/json, the form in which the page methods are
               // called.
               HttpResponseMessage r = client.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")).Result;
               Assert.Equal(HttpStatusCode.OK, r.StatusCode);
               return r.Content.ReadAsStringAsync().Result;
          }

          // 回发:带上一次页面的隐藏字段与 fields(名、值交替)
          private string Submit(string url, string page, params string[] fields)
          {
               // Field order in the body follows the scraped hidden fields first, then fields in
               // the order given.
               List<string> form = new List<string>();
               // Picks up the double-underscore hidden fields such as __VIEWSTATE and
               // __EVENTVALIDATION; the pattern expects attributes in type, name, id, value order,
               // and values are HTML-decoded before URL-encoding.
               foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
                    form.Add(m.Groups[1].Value + "=" + WebUtility.UrlEncode(WebUtility.HtmlDecode(m.Groups[2].Value)));
               // fields alternates names and values; an odd count makes fields[i + 1] throw.
               for (int i = 0; i < fields.Length; i += 2)
                    form.Add(fields[i] + "=" + WebUtility.UrlEncode(fields[i + 1]));
               HttpResponseMessage r = client.PostAsync(url, new StringContent(string.Join("&", form), Encoding.UTF8, "application/x-www-form-urlencoded")).Result;
               Assert.Equal(HttpStatusCode.OK, r.StatusCode);
               return r.Content.ReadAsStringAsync().Result;
          }

          private void Choose(string company, string export, string type)
          {
               // The JSON is built by concatenation without escaping, so arguments must not
               // contain quotes or backslashes.
               Post("CompanyList.aspx/SetCurrentExport", "{\"CompanyID\":\"" + company + "\",\"ExportID\":\"" + export + "\",\"ExportType\":\"" + type + "\"}");
          }

          [Fact]
          public void CompanyFormAddsAltersAndDeletesACompany()
          {
               // C003 is the company whose form shows 苏州造纸厂.
               Choose("C003", "W003", "污水");
               const string url = "SystemManage/CompanyInfo/SMCI_Data.aspx";
               string page = Get(url);
               Assert.Contains("value=\"苏州造纸厂\"", page);
               // Btn_Add inserts the company; the tree must then list it under 无锡市 with a
               // generated C and three-digit ID.
               page = Submit(url, page, "Tb_Name", "新建测试企业", "Tb_CompanyCode", "NEW-0001", "Dl_Country", "无锡市", "Btn_Add", "添加");
               Assert.Matches("dcity.add\\('无锡市','0','无锡市'\\);.*dcity.add\\('C\\d{3}','无锡市','新建测试企业'", Get("CompanyList.aspx"));
               page = Submit(url, page, "Tb_Name", "改名'测试企业", "Tb_CompanyCode", "NEW-0001", "Dl_Country", "无锡市", "Btn_Alert", "修改");
               string tree = Get("CompanyList.aspx");
               Assert.Contains("<label class=\"LabelCompany\">改名'测试企业</label>", tree);
               Assert.Contains("'改名\\u0027测试企业'", tree);
               // Deleting by the same code removes the company, and Btn_Cancel then returns a form
               // without the company loaded earlier.
               Submit(url, page, "Tb_CompanyCode", "NEW-0001", "Btn_Del", "删除");
               Assert.DoesNotContain("测试企业", Get("CompanyList.aspx"));
               Assert.DoesNotContain("value=\"苏州造纸厂\"", Submit(url, page, "Btn_Cancel", "取消"));
          }

          [Fact]
          public void ManualCorrectionPagesThroughTheQueryTenRowsAtATime()
          {
               Choose("C001", "W001", "污水");
               const string url = "DataCheck/ManualCorrection/DCMC_Data.aspx";
               // Queries February 2026 pH values; the first page shows ten data rows plus the
               // header, eleven tr elements in all.
               string page = Submit(url, Get(url), "DropDownList1", "2", "Dl_Param", "pH", "Dl_Year", "2026", "Dl_Month", "2", "Button1", "查询");
               Assert.Contains("<th scope=\"col\">pH</th>", page);
               Assert.Equal(11, Regex.Matches(page, "<tr").Count);
               // Image buttons post their click coordinates as .x and .y; February 2026 has 28
               // days, so the last page holds days 21 to 28, eight rows plus the header.
               page = Submit(url, page, "Ib_LastPage.x", "1", "Ib_LastPage.y", "1");
               Assert.Equal(9, Regex.Matches(page, "<tr").Count);
               Assert.Contains("<td>2026-02-28</td>", page);
               // One page back from the last shows days 11 to 20, again ten rows plus the header.
               page = Submit(url, page, "Ib_UpPage.x", "1", "Ib_UpPage.y", "1");
               Assert.Contains("<td>2026-02-11</td>", page);
               Assert.Equal(11, Regex.Matches(page, "<tr").Count);
          }

          [Fact]
          public void StartPageFramesTheMenuTheTreeAndTheWarningBar()
          {
               // The root page is a frameset whose main frame starts on Message.aspx.
               Assert.Contains("<frame name=\"MainFrame\" src=\"Message.aspx\" />", Get(""));
               string menu = Get("UpMenu.aspx");
               Assert.Contains("<li id=\"m1\" class=\"selectlis\">企业信息</li><li id=\"m2\" class=\"disselectli\">污染监控</li>", menu);
               Assert.Contains("<ul id=\"s2\" class=\"sMenu\"><li class=\"disselcaidan2\"><a target=\"MainFrame\" href=\"PollutionMonitor/RealMonitor/PMRM_Data.aspx\"", menu);
               string tree = Get("CompanyList.aspx");
               // Sample data: C001 in 南京市 with G001 as its first outlet in the tree.
               Assert.Contains("d.add('C001','0','南京化工有限公司','','','','Images/img/gongchang.png','Images/img/gongchang2.png');d.add('G001','C001','锅炉废气排口'", tree);
               Assert.Contains("dcity.add('南京市','0','南京市');dcity.add('C001','南京市','南京化工有限公司'", tree);
               Assert.Contains("<label class=\"LabelCity\">苏州市</label>", tree);
               Assert.Contains("<label title=\"C005\">无锡钢铁有限公司</label>", Get("OnlyCompany.aspx"));
               Assert.Contains("id=\"warning\"", Get("DownTitle.aspx"));
               Assert.Contains("parent.ShowOrHidden()", Get("QieHuan.aspx"));
               Assert.Contains("欢迎使用污染源管理系统", Get("Message.aspx"));
          }

          [Fact]
          public void PagesShowTheCompanyAndOutletChosenInTheSession()
          {
               Choose("C001", "W001", "污水");
               string company = Get("PollutionInfo/CompanyInfo/PICI_Company.aspx");
               Assert.Contains("<td>年产5万吨化工原料项目</td><td>宁环建[2019]12号</td>", company);
               Assert.Contains("<label title=\"F001\">环评批复</label>", company);
               // Bytes 1 to 3 of a PNG file's signature are the ASCII letters PNG.
               Assert.Equal("PNG", Encoding.ASCII.GetString(client.GetByteArrayAsync("CompanyImage/F001.png").Result, 1, 3));
               string export = Get("PollutionInfo/ExportInfo/PIEI_Data.aspx");
               Assert.Contains("<tr><td>污水总排口</td><td>南京化工有限公司</td><td>污水</td><td>MN32010001</td>", export);
               Assert.Contains("<th>污染物</th><th>单位</th><th>上限值</th><th>下限值</th><tr><td>COD</td><td>mg/L</td><td>100</td><td></td></tr>", export);
               Assert.Contains("<select id=\"param\"><option value=\"COD\">COD</option><option value=\"氨氮\">氨氮</option><option value=\"pH\">pH</option></select>", Get("PollutionMonitor/HistoryData/PMHD_Data.aspx"));
               string real = Get("PollutionMonitor/RealMonitor/PMRM_Data.aspx");
               // W001 has three pollutants, so the page renders chart containers up to tx2 and
               // none numbered tx3.
               Assert.Contains("id=\"HiddenPollutionCount\" name=\"HiddenPollutionCount\" value=\"3\"", real);
               Assert.Contains("id=\"HiddenExportPollution\" name=\"HiddenExportPollution\" value=\"COD,氨氮,pH\"", real);
               Assert.Contains("<div id=\"tx2\"", real);
               Assert.DoesNotContain("<div id=\"tx3\"", real);
               string data = Post("PollutionMonitor/RealMonitor/PMRM_Data.aspx/GetData", "{\"ExportID\":\"W001\",\"ExportType\":\"污水\",\"PollutionName\":\"COD,氨氮,pH\"}");
               Assert.Contains("\\u003e氨氮\\u003c/label\\u003e", data);
               // The warning page takes C001 from the session set by Choose.
               Assert.Contains("id=\"HiddenCompanyID\" name=\"HiddenCompanyID\" value=\"C001\"", Get("WarningMonitor/RealMonitor/WMRM_Data.aspx"));
               Assert.Contains("Dl_Param", Get("DataCheck/ManualCorrection/DCMC_Data.aspx"));
               Assert.Contains("同比查询", Get("PollutionMonitor/StatisticalAnalysis/PMSA_Data.aspx"));
               Assert.Contains("id=\"Checkbox4\"", Get("PollutionMonitor/Company.aspx"));
               Assert.Contains("Btn_Add", Get("SystemManage/CompanyInfo/SMCI_Data.aspx"));
               Assert.Contains("基础代码管理", Get("SystemManage/CodeManage/SMCM_Data.aspx"));
               Assert.Contains("用户管理", Get("SystemManage/UserManage/SMUM_Data.aspx"));
          }
     }
}
