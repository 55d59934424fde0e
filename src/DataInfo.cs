/*
 * Reads the pollution database through SQLite queries and returns DataTables and DataSets for the
 * pages. Each public method ends in Query or Execute, which bind arguments by position as @p0, @p1
 * and so on. The time-series methods share one pipeline. Periods lists the time slots and Table
 * makes one row per slot. Average groups readings in SQL by the same slot text, and Fill copies
 * each average into the row of the matching slot. Nothing is kept between calls except
 * ConnectionString.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Data;
using Mono.Data.Sqlite;

namespace PollutionManageSystem
{
     /// <summary>
     /// 数据层:每次调用新建连接,SQL 带参数(@p0、@p1 ...)
     /// </summary>
     public class DataInfo
     {
          /// <summary>
          /// Stays null when the configuration has no PollutionManage entry; being public, it can
          /// also be set after construction.
          /// </summary>
          public string ConnectionString;

          #region SQL片段
          // 监测数据与其排口、企业、污染物限值
          private const string ReadingJoin = " FROM Reading r JOIN ExportPollutant p ON p.ExportID = r.ExportID AND p.Name = r.Pollutant JOIN Export e ON e.ID = r.ExportID JOIN Company c ON c.ID = e.CompanyID ";
          /// <summary>
          /// True when a reading lies outside its outlet's limits; in SQLite a NULL limit makes its
          /// side of the OR NULL, so only limits that are set can match. It uses ReadingJoin's
          /// aliases r and p, and that inner join already drops readings whose pollutant has no
          /// ExportPollutant row for the outlet.
          /// </summary>
          private const string Over = "(r.Value > p.UpperLimit OR r.Value < p.LowerLimit)";
          private const string Pollutants = " FROM ExportPollutant p JOIN Export e ON e.ID = p.ExportID WHERE p.ExportID = @p0 AND e.Type = @p1 ORDER BY p.Sort";
          /// <summary>
          /// Fixes the order of the values arrays in AddCompany and AlterCompany and of
          /// GetCompany's columns; CompanyCode is third, index 2, which AlterCompany relies on.
          /// </summary>
          private const string CompanyColumns = "Name, Division, CompanyCode, Address, Latitude, Longitude, RegType, Type, Scale, Industry, LegalPerson, LegalPhone, CommissoningDate, Bank, BankAccount, Linkman, OfficePhone, Mobile, Fax, Email, CompanyUrl, Postalcode, EPA, EnvironmentalistCou, UpdateTime";
          /// <summary>
          /// The LEFT JOIN keeps companies without outlets and gives them empty strings instead of
          /// NULL in the outlet columns; callers append the ORDER BY list.
          /// </summary>
          private const string Left = "c.ID AS SourceID, c.Name AS SourceName, IFNULL(e.ID, '') AS OutID, IFNULL(e.Type, '') AS OutType, IFNULL(e.Name, '') AS OutLet FROM Company c LEFT JOIN Export e ON e.CompanyID = c.ID ORDER BY ";
          // 数据类型:1 小时,2 日,3 月
          private static readonly string[] SqlFormat = { "", "%Y-%m-%d %H:00", "%Y-%m-%d", "%Y-%m" };
          /// <summary>
          /// Must stay index-aligned with SqlFormat: Table and Fill format slots with these
          /// patterns and look them up against strftime keys made with the SQL patterns, e.g. an
          /// hourly slot is 2020-01-01 01:00 on both sides. Index 0 is unused.
          /// </summary>
          private static readonly string[] NetFormat = { "", "yyyy-MM-dd HH:00", "yyyy-MM-dd", "yyyy-MM" };
          #endregion

          public DataInfo()
          {
               ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["PollutionManage"];
               if (setting != null)
                    ConnectionString = setting.ConnectionString;
          }

          #region 执行
          private SqliteCommand Command(SqliteConnection conn, string sql, object[] args)
          {
               SqliteCommand cmd = new SqliteCommand(sql, conn);
               for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, args[i] is DateTime ? ((DateTime)args[i]).ToString("yyyy-MM-dd HH:mm:ss") : args[i]);
               return cmd;
          }

          /// <summary>
          /// No explicit Open: the data adapter's Fill opens the closed connection and closes it
          /// again, and the using block disposes it, so every call has its own connection.
          /// </summary>
          private DataTable Query(string sql, params object[] args)
          {
               using (SqliteConnection conn = new SqliteConnection(ConnectionString))
               {
                    DataTable dt = new DataTable();
                    new SqliteDataAdapter(Command(conn, sql, args)).Fill(dt);
                    return dt;
               }
          }

          /// <summary>
          /// Returns the affected row count; the connection is opened here because ExecuteNonQuery,
          /// unlike Fill, needs an open connection.
          /// </summary>
          public int Execute(string sql, params object[] args)
          {
               using (SqliteConnection conn = new SqliteConnection(ConnectionString))
               {
                    conn.Open();
                    return Command(conn, sql, args).ExecuteNonQuery();
               }
          }
          #endregion

          #region 企业与排口
          public DataTable LeftCompany()
          {
               // One row per outlet, companies then outlets by ID, or a single row with empty
               // outlet fields for a company with none.
               return Query("SELECT " + Left + "c.ID, e.ID");
          }

          public DataTable LeftCompanyAtCity()
          {
               // The same rows with Division first and sorted on it, so the companies of one city
               // sit together.
               return Query("SELECT c.Division, " + Left + "c.Division, c.ID, e.ID");
          }

          public DataTable GetCity()
          {
               return Query("SELECT DISTINCT Division FROM Company ORDER BY Division");
          }

          public DataTable GetCity(string SourceID)
          {
               return Query("SELECT Division, Name FROM Company WHERE ID = @p0", SourceID);
          }

          public DataTable GetAllCompanyName()
          {
               return Query("SELECT ID, Name FROM Company ORDER BY ID");
          }

          public DataTable GetAllCompanyName(string city)
          {
               return Query("SELECT ID, Name FROM Company WHERE Division = @p0 ORDER BY ID", city);
          }

          public DataTable GetGasExport(string CompanyID)
          {
               return Query("SELECT ID, Name FROM Export WHERE CompanyID = @p0 AND Type = '废气' ORDER BY ID", CompanyID);
          }

          public DataTable GetWaterExport(string CompanyID)
          {
               return Query("SELECT ID, Name FROM Export WHERE CompanyID = @p0 AND Type = '污水' ORDER BY ID", CompanyID);
          }

          public DataTable GetCompanyExport()
          {
               // Yields one row: the lowest company ID and, from the correlated subquery, that
               // company's lowest outlet ID, or NULL when it has none; no row at all when Company
               // is empty.
               return Query("SELECT c.ID, (SELECT e.ID FROM Export e WHERE e.CompanyID = c.ID ORDER BY e.ID LIMIT 1) FROM Company c ORDER BY c.ID LIMIT 1");
          }

          #region 企业信息管理:values 依 CompanyColumns 的顺序
          public DataTable GetCompany(string CompanyID)
          {
               return Query("SELECT " + CompanyColumns + " FROM Company WHERE ID = @p0", CompanyID);
          }

          // 新编号为 C 加序号,不与企业或排口的编号重复
          public int AddCompany(object[] values)
          {
               // The new ID takes the largest number after the C among IDs starting with C, adds
               // one and keeps the last three characters of '00' plus that number: with C012
               // highest, 13 becomes 0013 and then 013, giving C013; with no such IDs MAX is NULL
               // and the result is C001. The aggregate SELECT returns one row even with no
               // matches, so exactly one company is inserted; values fill @p0 onward in
               // CompanyColumns order.
               return Execute("INSERT INTO Company (ID, " + CompanyColumns + ") SELECT 'C' || substr('00' || (IFNULL(MAX(CAST(substr(ID, 2) AS INTEGER)), 0) + 1), -3), " + string.Join(", ", values.Select((v, i) => "@p" + i)) + " FROM Company WHERE ID LIKE 'C%'", values);
          }

          // 按组织机构代码修改
          public int AlterCompany(object[] values)
          {
               // Sets every column from values by position and keys the update on @p2, the same
               // CompanyCode value being written, so the code itself cannot change here and every
               // row with that code is updated.
               return Execute("UPDATE Company SET " + string.Join(", ", CompanyColumns.Split(',').Select((c, i) => c.Trim() + " = @p" + i)) + " WHERE CompanyCode = @p2", values);
          }

          public int DeleteCompany(string CompanyCode)
          {
               // Removes every row carrying that code.
               return Execute("DELETE FROM Company WHERE CompanyCode = @p0", CompanyCode);
          }
          #endregion

          public DataTable GetCompanyInfo(string CompanyID)
          {
               return Query("SELECT ProjectName AS 项目名称, ApprovalNo AS 批复文号, ApprovalDate AS 批复日期, Department AS 审批部门, Acceptance AS 验收情况 FROM EIA WHERE CompanyID = @p0", CompanyID);
          }

          public DataTable GetCompanyImageInfo(string CompanyID)
          {
               return Query("SELECT ID, Name, Image FROM EIAFile WHERE CompanyID = @p0 ORDER BY ID", CompanyID);
          }

          /// <summary>
          /// Returns null, not an empty set, when no outlet matches both ID and type, so callers
          /// must check; otherwise table 0 holds the outlet's basic row and table 1 its pollutants
          /// with limits in Sort order.
          /// </summary>
          public DataSet GetExportInfo(string ExportID, string ExportType)
          {
               DataTable basic = Query("SELECT e.Name AS 排口名称, c.Name AS 企业名称, e.Type AS 排口类型, e.MN, e.Location AS 排口位置 FROM Export e JOIN Company c ON c.ID = e.CompanyID WHERE e.ID = @p0 AND e.Type = @p1", ExportID, ExportType);
               if (basic.Rows.Count == 0)
                    return null;
               DataSet ds = new DataSet();
               ds.Tables.Add(basic);
               ds.Tables.Add(Query("SELECT p.Name AS 污染物, p.Unit AS 单位, p.UpperLimit AS 上限值, p.LowerLimit AS 下限值" + Pollutants, ExportID, ExportType));
               return ds;
          }

          public DataTable GetExportPollutantName(string ExportID, string ExportType)
          {
               return Query("SELECT p.Name" + Pollutants, ExportID, ExportType);
          }

          public int GetExportPollutantCount(string ExportID, string ExportType)
          {
               // COUNT always yields one row, so Rows[0] exists; it is 0 for an unknown outlet or
               // a mismatched type.
               return Convert.ToInt32(Query("SELECT COUNT(*)" + Pollutants, ExportID, ExportType).Rows[0][0]);
          }
          #endregion

          #region 菜单与报警
          public DataTable GetMenu(string userTypeName, string userName)
          {
               // Rows come back only when a user with that name has the given type; menus are
               // matched by user type, so all users of one type get the same menu, ordered by menu
               // then submenu.
               return Query("SELECT m.MenuID, m.MenuName, m.SubID, m.SubName, m.Url FROM Menu m JOIN Users u ON u.Type = m.UserType WHERE u.Type = @p0 AND u.Name = @p1 ORDER BY m.MenuID, m.SubID", userTypeName, userName);
          }

          public DataTable GetWarningMessage()
          {
               // Builds each message in SQL from company, outlet, pollutant, value and unit, then
               // names the crossed limit: a value above UpperLimit reports it, any other matched
               // reading reports LowerLimit. Example: pH 5.5 with lower limit 6.0 and unit 无量纲
               // gives '... pH 监测值 5.5无量纲 低于下限值 6.0'. Only the ten newest violations are returned.
               return Query("SELECT r.Time, c.Name || ' ' || e.Name || ' ' || r.Pollutant || ' 监测值 ' || r.Value || p.Unit || CASE WHEN r.Value > p.UpperLimit THEN ' 超过上限值 ' || p.UpperLimit ELSE ' 低于下限值 ' || p.LowerLimit END" + ReadingJoin + "WHERE " + Over + " ORDER BY r.Time DESC LIMIT 10");
          }

          public DataSet GetWarningRealData(string CompanyID, DateTime from, DateTime to)
          {
               DataSet ds = new DataSet();
               // Table 0: the company's readings in the inclusive from–to window that break a
               // limit, newest first, each with the limit it crossed.
               ds.Tables.Add(Query("SELECT e.Name AS 排口, r.Pollutant AS 污染物, r.Time AS 监测时间, r.Value AS 监测值, CASE WHEN r.Value > p.UpperLimit THEN p.UpperLimit ELSE p.LowerLimit END AS 限值" + ReadingJoin + "WHERE e.CompanyID = @p0 AND r.Time BETWEEN @p1 AND @p2 AND " + Over + " ORDER BY r.Time DESC", CompanyID, from, to));
               // Table 1: every outlet of the company with its latest reading time (NULL if none)
               // and status '1' when any reading falls in the window, else '0'; @p1 and @p2 are
               // reused inside the correlated subquery.
               ds.Tables.Add(Query("SELECT e.Name AS 排口, (SELECT MAX(Time) FROM Reading WHERE ExportID = e.ID) AS 最新数据时间, CASE WHEN EXISTS (SELECT 1 FROM Reading WHERE ExportID = e.ID AND Time BETWEEN @p1 AND @p2) THEN '1' ELSE '0' END AS 状态 FROM Export e WHERE e.CompanyID = @p0 ORDER BY e.ID", CompanyID, from, to));
               return ds;
          }
          #endregion

          #region 监测数据
          /// <summary>
          /// 每个污染物一张表(按逗号分隔的顺序):最新10条,时间由早到晚
          /// </summary>
          public DataSet GetRealTimeData(string names, string ExportID, string ExportType)
          {
               DataSet ds = new DataSet();
               // Splits on commas without trimming, so 'COD, pH' asks for a pollutant named ' pH';
               // tables are added in list order.
               foreach (string name in names.Split(','))
               {
                    // The inner query takes the ten newest readings and the outer one puts them
                    // oldest first; substr(Time, 12, 5) keeps HH:mm, e.g. 2030-01-01 00:02:00
                    // becomes 00:02.
                    DataTable dt = Query("SELECT substr(t.Time, 12, 5) AS 时间, t.Value, t.UpperLimit, t.LowerLimit FROM (SELECT r.Time, r.Value, p.UpperLimit, p.LowerLimit" + ReadingJoin + "WHERE r.ExportID = @p0 AND e.Type = @p1 AND r.Pollutant = @p2 ORDER BY r.Time DESC LIMIT 10) t ORDER BY t.Time", ExportID, ExportType, name);
                    // Renames the value column to name(unit), e.g. COD(mg/L); with no
                    // ExportPollutant row it stays Value, and with several the last one wins.
                    foreach (DataRow unit in Query("SELECT Unit FROM ExportPollutant WHERE ExportID = @p0 AND Name = @p1", ExportID, name).Rows)
                         dt.Columns[1].ColumnName = name + "(" + unit[0] + ")";
                    ds.Tables.Add(dt);
               }
               return ds;
          }

          /// <summary>
          /// 历史数据:时间段平均值,每个污染物一列数值与一列标志("1" 达标,"0" 超标,"-1" 无数据)
          /// </summary>
          public DataTable GetData(string ExportID, string ExportType, string CodeName, int DataType, int QueryType, string strParam, string StartTime, string EndTime)
          {
               // DataType sets the slot size (1 hour, 2 day, 3 month); StartTime and EndTime must
               // parse as dates, and Periods aligns the start down to its slot.
               List<DateTime> periods = Periods(DataType, DateTime.Parse(StartTime), DateTime.Parse(EndTime));
               DataTable dt = Table(periods, DataType, "时间");
               List<string> names = new List<string>();
               // QueryType 2 takes every pollutant configured for the outlet, in Sort order; any
               // other value uses strParam alone.
               if (QueryType == 2)
                    foreach (DataRow dr in GetExportPollutantName(ExportID, ExportType).Rows)
                         names.Add(dr[0].ToString());
               else
                    names.Add(strParam);
               foreach (string name in names)
               {
                    // The flag judges the average, not single readings: COD readings 50 and 70 at
                    // 01:10 and 01:40 with upper limit 100 make the 01:00 slot 60 with '1', while
                    // a lone 150 at 02:15 gives 150 with '0'. Arguments start at @p3 because
                    // Average reserves @p0 to @p2.
                    Dictionary<string, DataRow> avg = Average(", CASE WHEN AVG(r.Value) > p.UpperLimit OR AVG(r.Value) < p.LowerLimit THEN '0' ELSE '1' END", "r.ExportID = @p3 AND e.Type = @p4 AND r.Pollutant = @p5", DataType, periods, ExportID, ExportType, name);
                    dt.Columns.Add(name);
                    dt.Columns.Add(name + "标志");
                    // The two columns just added are the last two, so Count - 2 is the value
                    // column and Fill puts the flag in the next; slots without readings keep an
                    // empty value and flag '-1'.
                    Fill(dt, dt.Columns.Count - 2, periods, DataType, avg, true);
               }
               return dt;
          }

          /// <summary>
          /// 同比:Type 2 为起始时间所在年的12个月,Type 1 为所在月的每一天;列为当年与上一年
          /// </summary>
          public DataTable GetData(string CodeName, string Para, int ParaType, int Type, string StartTime)
          {
               DateTime s = DateTime.Parse(StartTime);
               // Type 2 compares months (DataType 3); any other Type compares days (DataType 2).
               int DataType = Type == 2 ? 3 : 2;
               DateTime first = Type == 2 ? new DateTime(s.Year, 1, 1) : new DateTime(s.Year, s.Month, 1);
               // Ends on the last day of the year or month, so Periods yields 12 months or one
               // slot per day of that month.
               List<DateTime> periods = Periods(DataType, first, Type == 2 ? first.AddYears(1).AddDays(-1) : first.AddMonths(1).AddDays(-1));
               // Moves each slot back one year; a leap-year 29 February maps to 28 February, so
               // that row shows the 28th's value.
               List<DateTime> before = periods.ConvertAll(t => t.AddYears(-1));
               DataTable dt = Table(periods, DataType, "时间", s.Year.ToString(), (s.Year - 1).ToString());
               // Current-year averages go to column 1 and previous-year ones to column 2; rows
               // match periods by index, not by their time text.
               Fill(dt, 1, periods, DataType, CompanyAverage(CodeName, Para, ParaType, DataType, periods));
               Fill(dt, 2, before, DataType, CompanyAverage(CodeName, Para, ParaType, DataType, before));
               // Replaces the slot text with labels such as 3月 or 5日; Fill matched by position, so
               // the labels do not affect the values.
               for (int i = 0; i < periods.Count; i++)
                    dt.Rows[i][0] = Type == 2 ? periods[i].Month + "月" : periods[i].Day + "日";
               return dt;
          }

          /// <summary>
          /// 趋势对比:Type 1 按日,Type 2 按月的平均值
          /// </summary>
          public DataTable GetData(string CodeName, string Para, int ParaType, int Type, string StartTime, string EndTime)
          {
               // Type 2 averages per month and any other value per day, with the pollutant name as
               // the only value column.
               int DataType = Type == 2 ? 3 : 2;
               List<DateTime> periods = Periods(DataType, DateTime.Parse(StartTime), DateTime.Parse(EndTime));
               DataTable dt = Table(periods, DataType, "时间", Para);
               Fill(dt, 1, periods, DataType, CompanyAverage(CodeName, Para, ParaType, DataType, periods));
               return dt;
          }
          #endregion

          #region 时间段
          private static DateTime Next(DateTime t, int DataType)
          {
               // Any DataType other than 1 or 2 steps by one month.
               return DataType == 1 ? t.AddHours(1) : DataType == 2 ? t.AddDays(1) : t.AddMonths(1);
          }

          private static List<DateTime> Periods(int DataType, DateTime start, DateTime end)
          {
               List<DateTime> periods = new List<DateTime>();
               // Aligns the start down to the beginning of its hour, day or month, e.g. 01:35
               // hourly becomes 01:00, so slots match strftime's grouping.
               DateTime t = DataType == 1 ? start.Date.AddHours(start.Hour) : DataType == 2 ? start.Date : new DateTime(start.Year, start.Month, 1);
               // A slot is kept when its start is at or before end, so an end of 2020-01-01 03:00
               // adds 03:00; if end precedes the aligned start the list is empty and Average fails
               // on periods[0].
               for (; t <= end; t = Next(t, DataType))
                    periods.Add(t);
               return periods;
          }

          private static DataTable Table(List<DateTime> periods, int DataType, params string[] columns)
          {
               DataTable dt = new DataTable();
               foreach (string column in columns)
                    dt.Columns.Add(column);
               // Row i is made for periods[i], the order Fill depends on; the first column holds
               // the slot in NetFormat form.
               foreach (DateTime t in periods)
                    dt.Rows.Add(t.ToString(NetFormat[DataType]));
               return dt;
          }

          // 平均值写入 column 列;flag 时下一列为标志,无数据的时间段为 "-1"
          private static void Fill(DataTable dt, int column, List<DateTime> periods, int DataType, Dictionary<string, DataRow> avg, bool flag = false)
          {
               for (int i = 0; i < periods.Count; i++)
               {
                    DataRow a;
                    // Slots are looked up by their NetFormat text, which has to equal the strftime
                    // key produced by Average.
                    bool has = avg.TryGetValue(periods[i].ToString(NetFormat[DataType]), out a);
                    if (has)
                         dt.Rows[i][column] = a[1];
                    if (flag)
                         dt.Rows[i][column + 1] = has ? a[2] : "-1";
               }
          }

          /// <summary>
          /// 各时间段的平均值(列 0 时间段,列 1 平均值,其后为 select 所加的列);@p0 至 @p2 为格式与起止时间
          /// </summary>
          private Dictionary<string, DataRow> Average(string select, string where, int DataType, List<DateTime> periods, params object[] args)
          {
               // The range is half-open, from the first slot's start to the start of the slot
               // after the last, so all of the last slot counts: hourly slots 01:00 to 03:00 use
               // Time >= 01:00 and < 04:00.
               List<object> all = new List<object> { SqlFormat[DataType], periods[0], Next(periods[periods.Count - 1], DataType) };
               all.AddRange(args);
               Dictionary<string, DataRow> avg = new Dictionary<string, DataRow>();
               // Groups are keyed by the formatted time and averages rounded to two places; select
               // must begin with a comma and where must use @p3 onward.
               foreach (DataRow dr in Query("SELECT strftime(@p0, r.Time) AS T, round(AVG(r.Value), 2)" + select + ReadingJoin + "WHERE r.Time >= @p1 AND r.Time < @p2 AND " + where + " GROUP BY T", all.ToArray()).Rows)
                    avg[dr[0].ToString()] = dr;
               return avg;
          }

          // 企业(按名称)某类排口某污染物的平均值;ParaType 1 污水,2 废气
          private Dictionary<string, DataRow> CompanyAverage(string CodeName, string Para, int ParaType, int DataType, List<DateTime> periods)
          {
               // Matches the company by name, so companies sharing a name are averaged together,
               // and readings of all its outlets of that type are averaged jointly; any ParaType
               // other than 1 means 废气.
               return Average("", "c.Name = @p3 AND e.Type = @p4 AND r.Pollutant = @p5", DataType, periods, CodeName, ParaType == 1 ? "污水" : "废气", Para);
          }
          #endregion
     }
}
