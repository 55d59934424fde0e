/*
 * Calls the static page methods and page rendering code directly, without a web server, and checks
 * the HTML, XML and arrays they return. The expected values assume a company T001 named 测试企业 in
 * 测试市 with water outlet TW1 and gas outlet TG1, a COD upper limit of 100 mg/L and a pH lower limit
 * of 6.0. Several tests first pass readings to TestData.Reading with times set far from other data
 * or relative to now, so they land where each query looks.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Web.UI.WebControls;
using Xunit;
using PollutionManageSystem.PollutionInfo.ExportInfo;
using PollutionManageSystem.PollutionMonitor;
using PollutionManageSystem.PollutionMonitor.HistoryData;
using PollutionManageSystem.PollutionMonitor.RealMonitor;
using PollutionManageSystem.PollutionMonitor.StatisticalAnalysis;
using PollutionManageSystem.WarningMonitor.RealMonitor;

namespace PollutionManageSystem.Tests
{
     /// <summary>
     /// 各页面方法经页面自身代码读测试库
     /// </summary>
     public class PageMethodTests
     {
          public PageMethodTests()
          {
               // xUnit makes a new instance for each test, so this check runs before every test
               // and stops it early when TestData.Data is null.
               Assert.NotNull(TestData.Data);
          }

          [Fact]
          public void CompanyListsGiveACitysCompaniesAndTheOutletsOfOneType()
          {
               Assert.Equal(new[,] { { "T001", "测试企业" } }, CompanyList.GetCityCompany("测试市"));
               Assert.Equal(new[,] { { "T001", "测试企业" } }, OnlyCompany.GetCityCompany("测试市"));
               Assert.Equal(new[,] { { "TW1", "测试污水口" } }, CompanyList.GetExport("T001", "污水"));
               Assert.Equal(new[,] { { "TG1", "测试废气口" } }, CompanyList.GetExport("T001", "废气"));
               // C001 and G001 are the first company and outlet IDs of the stored data, followed
               // by a null entry.
               Assert.Equal(new[] { "C001", "G001", null }, CompanyList.Initial());
          }

          [Fact]
          public void TreesHoldCompaniesWithTheirOutletsAndCities()
          {
               string tree = new CompanyList().Initialize();
               // The tree script lists the company under root '0', then its outlets, gas before
               // water, each with the icon of its type.
               Assert.Contains("d.add('T001','0','测试企业','','','','Images/img/gongchang.png','Images/img/gongchang2.png');d.add('TG1','T001','测试废气口','','废气','','Images/img/feiqi.png');d.add('TW1','T001','测试污水口','','污水','','Images/img/wushui.png');", tree);
               Assert.Contains("dcity.add('测试市','0','测试市');dcity.add('T001','测试市','测试企业'", new CompanyList().InitializeCity());
          }

          [Fact]
          public void WarningBarShowsTheNewestReadingPastALimit()
          {
               // A time one day ahead puts this reading first in the newest-first warning list.
               DateTime time = DateTime.Now.AddDays(1);
               TestData.Reading("TW1", "pH", time, 5.5);
               List<string> warnings = DownTitle.GetWarningMessage();
               Assert.Equal(time.ToString("yyyy-MM-dd HH:mm:ss"), warnings[0]);
               // 5.5 is below the pH lower limit 6.0, so the lower limit is named; value and unit
               // are joined without a space.
               Assert.Equal("测试企业 测试污水口 pH 监测值 5.5无量纲 低于下限值 6.0", warnings[1]);
               // Twenty entries are ten time and message pairs, matching the ten-row limit of the
               // warning query.
               Assert.Equal(20, warnings.Count);
          }

          [Fact]
          public void HistoryAveragesEachHourAndMarksLimitsAndGaps()
          {
               // Hour 01 gets 50 and 70, averaging 60; hour 02 gets 150, above the COD limit 100;
               // hour 03 gets none.
               TestData.Reading("TW1", "COD", new DateTime(2020, 1, 1, 1, 10, 0), 50);
               TestData.Reading("TW1", "COD", new DateTime(2020, 1, 1, 1, 40, 0), 70);
               TestData.Reading("TW1", "COD", new DateTime(2020, 1, 1, 2, 15, 0), 150);
               // Hourly data (DataType 1) for COD alone (QueryType 1); r[0] is the chart XML and
               // r[1] the table.
               List<string> r = PMHD_Data.GetData("TW1", "污水", "测试企业", 1, 1, "COD", "2020-01-01 01:00", "2020-01-01 03:00");
               Assert.Contains("<category label='2020-01-01 01:00' /> <category label='2020-01-01 02:00' /> <category label='2020-01-01 03:00' />", r[0]);
               Assert.Contains("<dataset seriesName='COD' Color='   097c25  '> <set value='60' /> <set value='150' /> <set value='' /></dataset>", r[0]);
               // 150 breaks the limit and gets the warning class; the empty 03:00 slot gets
               // noexist from its '-1' flag.
               Assert.Contains("<td>60</td></tr><tr class=\"alt\"><td>2020-01-01 02:00</td><td class='warning'>150</td></tr><tr><td>2020-01-01 03:00</td><td class='noexist'></td>", r[1]);
               // Daily with QueryType 2: every pollutant of TW1 becomes a column, COD before pH.
               r = PMHD_Data.GetData("TW1", "污水", "测试企业", 2, 2, "", "2020-01-01", "2020-01-01");
               Assert.Contains("<th>时间</th><th>COD</th><th>pH</th>", r[1]);
               Assert.Contains("xAxisName='测试企业'", r[0]);
               // Exactly one dataset element is closed in the chart of this multi-pollutant query.
               Assert.Single(r[0].Split(new[] { "<dataset" }, StringSplitOptions.None), s => s.Contains("</dataset>"));
          }

          [Fact]
          public void RealTimeShowsTheNewestTenReadingsOldestFirstPerPollutant()
          {
               // Twelve readings in 2030 at minutes 0 to 11 with values 0 to 11; only the newest
               // ten, 00:02 to 00:11, are expected, oldest first.
               for (int i = 0; i < 12; i++)
                    TestData.Reading("TW1", "COD", new DateTime(2030, 1, 1, 0, i, 0), i);
               string[,] r = PMRM_Data.GetData("TW1", "污水", "COD,pH");
               // One row per listed pollutant; column 0 holds the chart XML and column 1 the
               // table.
               Assert.Equal(2, r.GetLength(0));
               Assert.StartsWith("<label class=\"pollutiontitle\">COD</label><table class=\"table\"><tr><th>时间</th><th>COD(mg/L)</th></tr><tr><td>00:02</td><td>2</td></tr><tr class=\"alt\"><td>00:03</td>", r[0, 1]);
               Assert.EndsWith("<td>00:11</td><td>11</td></tr></table>", r[0, 1]);
               Assert.Contains("<set name='00:02' value='2' color='e60012' />", r[0, 0]);
               Assert.Equal("graph", XDocument.Parse(r[0, 0]).Root.Name);
               // The COD upper limit 100 is drawn as a line on the chart.
               Assert.Contains("<line startValue='100' color='ea3f52' displayValue='上限值'", r[0, 0]);
               Assert.StartsWith("<label class=\"pollutiontitle\">pH</label><table class=\"table\"><tr><th>时间</th><th>pH(无量纲)</th></tr>", r[1, 1]);
          }

          [Fact]
          public void StatisticsListCompaniesAndCitiesAndCompareYearsAndTrends()
          {
               Assert.EndsWith(",测试企业", PMSA_Data.GetCompany());
               Assert.Contains("测试市", PMSA_Data.GetCity().Split(','));
               TestData.Reading("TW1", "COD", new DateTime(2022, 3, 5, 10, 0, 0), 40);
               TestData.Reading("TW1", "COD", new DateTime(2021, 3, 5, 10, 0, 0), 20);
               // Year-over-year by month (Type 2) for water outlets (ParaType 1): March gets 40
               // for 2022 and 20 for 2021.
               List<string> r = PMSA_Data.GetData("测试企业", "COD", 1, 2, "2022-03-01", "", "同比查询", "柱形图");
               Assert.Contains("<tr><th>时间</th><th>2022</th><th>2021</th></tr>", r[0]);
               Assert.Contains("<tr><td>3月</td><td>40</td><td>20</td></tr>", r[0]);
               // January and February have no data, so the 2022 series starts with two empty
               // values.
               Assert.Contains(" <dataset seriesName='2022'> <set value='' /> <set value='' /> <set value='40' />", r[1]);
               // Daily trend from 03-04 to 03-06; only 03-05 has a reading, so the other days stay
               // empty.
               r = PMSA_Data.GetData("测试企业", "COD", 1, 1, "2022-03-04", "2022-03-06", "趋势对比查询", "曲线图");
               Assert.Equal("<table style=\"width:100%;\"><tr><th>时间</th><th>COD</th></tr><tr><td>2022-03-04</td><td></td></tr><tr><td>2022-03-05</td><td>40</td></tr><tr><td>2022-03-06</td><td></td></tr></table>", r[0]);
               Assert.Contains("<set name='2022-03-05' value='40' color='bb992d   ' />", r[1]);
          }

          [Fact]
          public void CompanyPickerListsOnlyTheCitysCompanies()
          {
               // Checkbox 0 is followed directly by the button row, so 测试市 yields only the one
               // company.
               string companies = new Company().GetCompany("测试市");
               Assert.Contains("<input id=\"Checkbox0\" type=\"checkbox\" value=\"测试企业\" />测试企业</td></tr><tr><td style=\"text-align:center;\"><input id=\"Button1\"", companies);
               // Without a city every company is listed, including ones outside 测试市.
               Assert.Contains("无锡钢铁有限公司", new Company().GetCompany());
          }

          /// <summary>
          /// Sets the page's two hidden fields directly, since no request posts them, then renders
          /// the outlet details.
          /// </summary>
          private class ExportInfo : PIEI_Data
          {
               public string Show(string export, string type)
               {
                    HiddenExportID = new HiddenField { Value = export };
                    HiddenExportType = new HiddenField { Value = type };
                    return GetExportInfo();
               }
          }

          [Fact]
          public void ExportInfoShowsStoredTextAsText()
          {
               // The stored location contains an ampersand, which must come out HTML-encoded; the
               // empty cell is the outlet's MN.
               Assert.Contains("<td>测试废气口</td><td>测试企业</td><td>废气</td><td></td><td>研发楼A&amp;B座之间</td>", new ExportInfo().Show("TG1", "废气"));
          }

          [Fact]
          public void WarningPageListsRecentReadingsPastALimitAndOfflineOutlets()
          {
               // A COD reading of 120 two minutes ago exceeds the limit 100 and is recent enough
               // for the page's window.
               TestData.Reading("TW1", "COD", DateTime.Now.AddMinutes(-2), 120);
               List<string> r = WMRM_Data.GetData("T001");
               Assert.Contains("<th>排口</th><th>污染物</th><th>监测时间</th><th>监测值</th><th>限值</th></tr><tr><td>测试污水口</td><td>COD</td>", r[0]);
               Assert.Contains("<td>120</td><td>100</td></tr></table>", r[0]);
               // TG1 has no recent readings and shows the offline icon before TW1, which shows the
               // normal icon; outlets follow ID order.
               Assert.Contains("<tr><td>测试废气口</td><td></td><td><img alt=\"\" src=\"../../Images/diaoxian.png\" /></td></tr><tr><td>测试污水口</td>", r[1]);
               Assert.EndsWith("<td><img alt=\"\" src=\"../../Images/zhengchang.png\" /></td></tr></table>", r[1]);
          }
     }
}
