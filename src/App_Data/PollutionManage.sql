-- 污染源管理系统:数据库结构与示例数据(监测数据按建库时间生成)
CREATE TABLE Company (ID TEXT PRIMARY KEY, Name TEXT, Division TEXT, CompanyCode TEXT, Address TEXT, Latitude TEXT, Longitude TEXT,
    RegType TEXT, Type TEXT, Scale TEXT, Industry TEXT, LegalPerson TEXT, LegalPhone TEXT, CommissoningDate TEXT, Bank TEXT,
    BankAccount TEXT, Linkman TEXT, OfficePhone TEXT, Mobile TEXT, Fax TEXT, Email TEXT, CompanyUrl TEXT, Postalcode TEXT,
    EPA TEXT, EnvironmentalistCou TEXT, UpdateTime TEXT);
CREATE TABLE Export (ID TEXT PRIMARY KEY, CompanyID TEXT, Name TEXT, Type TEXT, MN TEXT, Location TEXT);
CREATE TABLE ExportPollutant (ExportID TEXT, Name TEXT, Unit TEXT, UpperLimit REAL, LowerLimit REAL, Sort INTEGER);
CREATE TABLE Reading (ExportID TEXT, Pollutant TEXT, Time TEXT, Value REAL);
CREATE INDEX IX_Reading ON Reading (ExportID, Pollutant, Time);
CREATE INDEX IX_ReadingTime ON Reading (Time);
CREATE TABLE EIA (CompanyID TEXT, ProjectName TEXT, ApprovalNo TEXT, ApprovalDate TEXT, Department TEXT, Acceptance TEXT);
CREATE TABLE EIAFile (ID TEXT, CompanyID TEXT, Name TEXT, Image BLOB);
CREATE TABLE Users (Name TEXT, Type TEXT);
CREATE TABLE Menu (MenuID INTEGER, MenuName TEXT, SubID INTEGER, SubName TEXT, Url TEXT, UserType TEXT);
-- 设备的一次读数:上下限之间,偶尔超过上限
CREATE VIEW NewReading AS SELECT ExportID, Name,
    round(IFNULL(LowerLimit, 0) + (UpperLimit - IFNULL(LowerLimit, 0)) * (30 + abs(random()) % 80) / 100.0, 2) AS Value FROM ExportPollutant;

INSERT INTO Company (ID, Name, Division, CompanyCode, Address, Industry, LegalPerson, Linkman, OfficePhone, UpdateTime) VALUES
    ('C001', '南京化工有限公司', '南京市', '13400001-1', '南京市江北新区化工路1号', '化学原料制造', '王建国', '李明', '025-5800001', datetime('now', 'localtime')),
    ('C002', '南京热电厂', '南京市', '13400002-2', '南京市栖霞区热电路8号', '电力生产', '张伟', '赵强', '025-5800002', datetime('now', 'localtime')),
    ('C003', '苏州造纸厂', '苏州市', '13400003-3', '苏州市吴中区纸业路5号', '造纸', '陈红', '周杰', '0512-6600003', datetime('now', 'localtime')),
    ('C004', '苏州印染有限公司', '苏州市', '13400004-4', '苏州市相城区印染路2号', '纺织印染', '刘洋', '孙丽', '0512-6600004', datetime('now', 'localtime')),
    ('C005', '无锡钢铁有限公司', '无锡市', '13400005-5', '无锡市惠山区钢城路9号', '钢铁冶炼', '吴刚', '郑涛', '0510-8800005', datetime('now', 'localtime'));
INSERT INTO Export VALUES
    ('W001', 'C001', '污水总排口', '污水', 'MN32010001', '厂区东侧'), ('G001', 'C001', '锅炉废气排口', '废气', 'MN32010002', '锅炉房'),
    ('W002', 'C002', '冷却水排口', '污水', 'MN32010003', '厂区南侧'), ('G002', 'C002', '1号机组烟囱', '废气', 'MN32010004', '1号机组'),
    ('W003', 'C003', '污水总排口', '污水', 'MN32050001', '厂区北侧'), ('W004', 'C004', '印染废水排口', '污水', 'MN32050002', '车间西侧'),
    ('G003', 'C005', '烧结机烟囱', '废气', 'MN32020001', '烧结车间');
INSERT INTO ExportPollutant SELECT e.ID, t.Name, t.Unit, t.UpperLimit, t.LowerLimit, t.Sort FROM Export e JOIN (
    SELECT '污水' AS Type, 'COD' AS Name, 'mg/L' AS Unit, 100 AS UpperLimit, NULL AS LowerLimit, 1 AS Sort
    UNION ALL SELECT '污水', '氨氮', 'mg/L', 15, NULL, 2 UNION ALL SELECT '污水', 'pH', '无量纲', 9, 6, 3
    UNION ALL SELECT '废气', '二氧化硫', 'mg/m3', 200, NULL, 1 UNION ALL SELECT '废气', '氮氧化物', 'mg/m3', 240, NULL, 2
    UNION ALL SELECT '废气', '烟尘', 'mg/m3', 30, NULL, 3) t ON t.Type = e.Type;
-- 约13个月的小时数据
INSERT INTO Reading WITH RECURSIVE h(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM h WHERE n < 400 * 24)
    SELECT v.ExportID, v.Name, strftime('%Y-%m-%d %H:00:00', 'now', 'localtime', '-' || h.n || ' hours'), v.Value FROM h, NewReading v;

INSERT INTO EIA VALUES
    ('C001', '年产5万吨化工原料项目', '宁环建[2019]12号', '2019-04-12', '南京市环境保护局', '已验收'),
    ('C001', '污水处理站改造项目', '宁环建[2021]35号', '2021-08-20', '南京市环境保护局', '验收中'),
    ('C002', '2号机组脱硝改造项目', '宁环建[2020]7号', '2020-03-02', '南京市环境保护局', '已验收'),
    ('C003', '年产10万吨纸浆项目', '苏环建[2018]21号', '2018-06-15', '苏州市环境保护局', '已验收'),
    ('C004', '印染废水提标项目', '苏环建[2022]9号', '2022-01-10', '苏州市环境保护局', '已验收'),
    ('C005', '烧结烟气脱硫项目', '锡环建[2020]16号', '2020-11-05', '无锡市环境保护局', '已验收');
INSERT INTO EIAFile SELECT 'F' || substr(ID, 2), ID, '环评批复', X'89504e470d0a1a0a0000000d49484452000000280000001e0802000000d1bfcb8a0000002c4944415478daedcd310d00000803b0f9578608442001197034e9df54cf8988c562b1582c168bc562b1f86fbc8c5c16758e9e98d30000000049454e44ae426082' FROM Company;

INSERT INTO Users VALUES ('admin', 'sysadmin');
INSERT INTO Menu VALUES
    (1, '企业信息', 1, '环评信息', 'PollutionInfo/CompanyInfo/PICI_Company.aspx', 'sysadmin'),
    (1, '企业信息', 2, '排口信息', 'PollutionInfo/ExportInfo/PIEI_Data.aspx', 'sysadmin'),
    (2, '污染监控', 1, '实时监控', 'PollutionMonitor/RealMonitor/PMRM_Data.aspx', 'sysadmin'),
    (2, '污染监控', 2, '历史数据', 'PollutionMonitor/HistoryData/PMHD_Data.aspx', 'sysadmin'),
    (2, '污染监控', 3, '统计分析', 'PollutionMonitor/StatisticalAnalysis/PMSA_Data.aspx', 'sysadmin'),
    (3, '报警监控', 1, '实时报警', 'WarningMonitor/RealMonitor/WMRM_Data.aspx', 'sysadmin'),
    (4, '数据审核', 1, '手工修正', 'DataCheck/ManualCorrection/DCMC_Data.aspx', 'sysadmin'),
    (5, '系统管理', 1, '企业信息管理', 'SystemManage/CompanyInfo/SMCI_Data.aspx', 'sysadmin'),
    (5, '系统管理', 2, '基础代码管理', 'SystemManage/CodeManage/SMCM_Data.aspx', 'sysadmin'),
    (5, '系统管理', 3, '用户管理', 'SystemManage/UserManage/SMUM_Data.aspx', 'sysadmin');
