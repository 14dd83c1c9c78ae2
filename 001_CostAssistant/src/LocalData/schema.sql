-- The local SQLite database (Config.DBPath). Start-up runs this on every start: each table is made
-- only where it is missing. INTEGER where the code reads with GetInt16/GetInt32, REAL where it reads
-- with GetDouble/GetFloat, TEXT elsewhere.
CREATE TABLE IF NOT EXISTS T_User (ID INTEGER, Phone TEXT, Pwd TEXT, Nick TEXT, CreateTime TEXT, LastLoginTime TEXT, Point INTEGER, UserLevel TEXT, HeadImg TEXT, Email TEXT, Mark TEXT, Gender TEXT, token TEXT, InviteCode TEXT, Image TEXT);
CREATE TABLE IF NOT EXISTS T_InfoType (ID TEXT, Name TEXT, UserID INTEGER, IsDel TEXT);
CREATE TABLE IF NOT EXISTS T_Project (ID TEXT, Name TEXT, Consigner TEXT, Unit TEXT, CommitDate TEXT, Text TEXT, ProgressState TEXT, ContractAmount REAL, CashBack TEXT, Mark TEXT, DataType TEXT, SubjectsType TEXT, Miniature TEXT, CreateTime TEXT, UserId INTEGER, IsDel TEXT, isSuoding TEXT, Payment REAL, uuid TEXT);
CREATE TABLE IF NOT EXISTS T_ProjectUser (ID TEXT, Name TEXT, UserId INTEGER, IsDel TEXT);
CREATE TABLE IF NOT EXISTS T_ProjectUserMapping (ID TEXT, Project TEXT, ProjectUser TEXT, Type TEXT, Flag TEXT, Cost REAL, State TEXT, UserId INTEGER, IsDel TEXT, Payment REAL);
CREATE TABLE IF NOT EXISTS T_PriceInfo (ID INTEGER, Name TEXT, Specefication TEXT, TypeName TEXT, Unit TEXT, Price REAL, Adress TEXT, Brand TEXT, Business TEXT, PriceList TEXT, Periodical TEXT, Province TEXT, City TEXT, County TEXT, StartTime TEXT, EndTime TEXT);
CREATE TABLE IF NOT EXISTS T_Product (ID INTEGER, Name TEXT);
CREATE TABLE IF NOT EXISTS T_User_Product_Mapping (UserID INTEGER, Product INTEGER, CreateTime TEXT, LimitTime TEXT);
CREATE TABLE IF NOT EXISTS T_AttachmentCategory (ID INTEGER, Name TEXT);
CREATE TABLE IF NOT EXISTS T_Attachment (ID INTEGER, Name TEXT, Path TEXT, Icon TEXT, isFileDownloaded TEXT, Category INTEGER, IsTop INTEGER, Sequence INTEGER);
CREATE TABLE IF NOT EXISTS T_TempRegion (ID INTEGER, Name TEXT, PID INTEGER);
CREATE TABLE IF NOT EXISTS T_OddCaculate (id TEXT, projectName TEXT, oddProjectName TEXT, formula TEXT, unit TEXT, quantity TEXT, comment TEXT, isCaculate TEXT, userId INTEGER, isDel TEXT);
