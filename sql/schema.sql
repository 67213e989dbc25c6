-- Sync (038 MSLog, 055 sync engine, 056 custom handlers, 058 sync settings)
CREATE TABLE t..MSLog (ID int IDENTITY(1,1) PRIMARY KEY, AgentID int, AgentVersion varchar(50), Workstation varchar(50), UniVersion varchar(50), AdmUserRef int, LogDate datetime, Type int, Register int, Message nvarchar(max), Hidden smallint, LogLevel int, Description nvarchar(255), TransMainRef int, ExValue1 int, ExValue2 int, ExValue3 decimal(18,4), ExValue4 nvarchar(255))
GO
CREATE TABLE t..MSLogAgentSettings (AgentID int PRIMARY KEY, DaysToKeep int)
GO
CREATE TABLE t..SyncTypes (ID int PRIMARY KEY, Name varchar(50), ManagerAQN varchar(255), ConnectionSettingsAQN varchar(255), BgImage varchar(255))
GO
CREATE TABLE t..SyncSettings (ID int IDENTITY(1,1) PRIMARY KEY, Enable smallint, SyncTypeRef int, InstanceName varchar(50), ClientNo int, RegDate datetime, LastEdit datetime, ConnectionInfo ntext)
GO
CREATE TABLE t..SyncStatus (ID int IDENTITY(1,1) PRIMARY KEY, SyncSettingsRef int, CurrentlyActive smallint, ClientIdentifier varchar(255), LastActivity datetime, LastCompleted datetime)
GO
CREATE TABLE t..SyncRegisterSettings (ID int IDENTITY(1,1) PRIMARY KEY, SyncSettingsRef int, RegisterRef int, Enabled smallint, RegDate datetime, LastEdit datetime)
GO
CREATE TABLE t..SyncRegisterStatus (ID int IDENTITY(1,1) PRIMARY KEY, SyncRegisterSettingsRef int, LastCompleted datetime)
GO
CREATE TABLE t..SyncFailed (ID int IDENTITY(1,1) PRIMARY KEY, SyncSettingRef int, SyncRegisterRef int, PK sql_variant, Status int, StatusDescription nvarchar(max), RetryCount int)
GO
CREATE TABLE t..Import_Source (ID int IDENTITY(1,1) PRIMARY KEY, SyncSettingsRef int, SyncTypeRef int, CreatedDate datetime)
GO
-- The CyteDex side: the views read its employee and seller tables.
CREATE TABLE t..CyteDex_Employee (EmployeeNumber int PRIMARY KEY, EmployeeName nvarchar(255), Address1 nvarchar(255), Address2 nvarchar(255), PostalCode varchar(20), PostalArea nvarchar(100), EmailAddress varchar(255), PhoneNumber varchar(50), MobilePhoneNumber varchar(50), EmployeeNotActive smallint, SocialSecurityNumber varchar(20), Dim1 int, Dim2 int, Dim3 int, Dim4 int, Dim5 int, Dim6 int, Dim7 int, Dim8 int, Dim9 int, Dim10 int)
GO
USE t
GO
CREATE VIEW vw_CyteDex_Employee AS SELECT EmployeeNumber, EmployeeName, Address1, Address2, PostalCode, PostalArea, EmailAddress, PhoneNumber, MobilePhoneNumber, EmployeeNotActive, SocialSecurityNumber, Dim1, Dim2, Dim3, Dim4, Dim5, Dim6, Dim7, Dim8, Dim9, Dim10 FROM CyteDex_Employee
GO
CREATE TABLE t..CyteDex_Seller (SellerNumber int PRIMARY KEY, SellerName nvarchar(50))
GO
USE t
GO
CREATE VIEW vw_CyteDex_Seller AS SELECT SellerNumber, SellerName FROM CyteDex_Seller
GO
CREATE TABLE c..c_Name (ID int PRIMARY KEY, Name nvarchar(255))
GO
CREATE TABLE c..c_Address (ID int PRIMARY KEY, NameLink int, mail smallint, Delivery smallint, Address nvarchar(255), Address2 nvarchar(255), Postal_code varchar(20), City nvarchar(100))
GO
CREATE TABLE c..c_Phone (ID int PRIMARY KEY, NameLink int, standard smallint, phonetype int, Phone varchar(50))
GO
CREATE TABLE c..c_email (ID int PRIMARY KEY, NameLink int, standard smallint, mailadr varchar(255))
GO
CREATE TABLE c..NrSerie (Navn varchar(50) PRIMARY KEY, Neste int)
GO
INSERT INTO c..NrSerie (Navn, Neste) VALUES ('navn', 1)
GO
CREATE TABLE c..tl_Employee (EmployeeNumber int PRIMARY KEY, NameID int, SosialSecurityNumber varchar(20), Dim1 int, Dim2 int, Dim3 int, Dim4 int, Dim5 int, Dim6 int, Dim7 int, Dim8 int, Dim9 int, Dim10 int)
GO
CREATE TABLE c..Selger (Nr int PRIMARY KEY, Navn nvarchar(50) NOT NULL, LastEdit datetime)
GO
CREATE TABLE y..LN_EmployeeDetails (ID int PRIMARY KEY, EmpNo int, EmpStatus smallint)
GO
