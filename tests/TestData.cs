/*
 * Builds one shared test database per process and exposes it as Data. Every test writes through
 * the same static connection, so the assembly attribute disables parallel test runs.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using PollutionManageSystem;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PollutionManageSystem.Tests
{
     /// <summary>
     /// 测试库:由 src/App_Data 的脚本在临时目录建成,页面共用的 mInfo 指向它;另加测试企业 T001(测试市)
     /// 与其污水排口 TW1(COD 上限 100)、废气排口 TG1(位置含 &)
     /// </summary>
     public class TestData : BasePage
     {
          /// <summary>
          /// Initialized once, on first access to TestData, so the database is rebuilt once per
          /// run.
          /// </summary>
          public static readonly DataInfo Data = Make();

          private static DataInfo Make()
          {
               // CallerFilePath supplies this file's compile-time path, so the script is found
               // independent of the working directory.
               string root = Path.GetDirectoryName(Source()) + "/../";
               string file = Path.Combine(Path.GetTempPath(), "pms-test.db");
               // Guarantees a fresh database each run; File.Delete does not throw when the file is
               // absent.
               File.Delete(file);
               mInfo.ConnectionString = "Data Source=" + file;
               mInfo.Execute(File.ReadAllText(root + "src/App_Data/PollutionManage.sql"));
               mInfo.Execute("INSERT INTO Company (ID, Name, Division) VALUES ('T001', '测试企业', '测试市'); INSERT INTO Export (ID, CompanyID, Name, Type, Location) VALUES ('TW1', 'T001', '测试污水口', '污水', NULL), ('TG1', 'T001', '测试废气口', '废气', '研发楼A&B座之间'); INSERT INTO ExportPollutant VALUES ('TW1', 'COD', 'mg/L', 100, NULL, 1), ('TW1', 'pH', '无量纲', 9, 6, 2)");
               return mInfo;
          }

          private static string Source([CallerFilePath] string file = "")
          {
               return file;
          }

          public static void Reading(string export, string pollutant, DateTime time, double value)
          {
               // Arguments bind to @p0–@p3 in order, so they must match the Reading table's column
               // order.
               Data.Execute("INSERT INTO Reading VALUES (@p0, @p1, @p2, @p3)", export, pollutant, time, value);
          }
     }
}
