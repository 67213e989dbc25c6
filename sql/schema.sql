-- Schema of the Uni databases that the started jobs read and write, in its plainest form: only the
-- columns that the code uses. Written with Uni's aliases (c.. = uni_<client>, y.. = uni_<client>_<year>,
-- t.. = unit_<client>, ty.. = unit_<client>_<year>), so that it is run through a connection that
-- rewrites them for one client and year; uniadmin.. is shared by all clients. Batches end at GO.

-- Uni administration and client
IF OBJECT_ID('uniadmin..adm_Client') IS NULL
    CREATE TABLE uniadmin..adm_Client (Number INT NOT NULL, Year SMALLINT NOT NULL, Name NVARCHAR(100) NULL)
GO
IF OBJECT_ID('uniadmin..adm_User') IS NULL
    CREATE TABLE uniadmin..adm_User (ID INT NOT NULL PRIMARY KEY, Name NVARCHAR(100) NULL)
GO
CREATE TABLE t..Company (BranchTypesRef INT NULL, PublishingOn INT NULL, PayrollTransferPath NVARCHAR(260) NULL, PayrollExtClient NVARCHAR(50) NULL,
    PayrollTransfer_dim1 BIT NULL, PayrollTransfer_dim2 BIT NULL, PayrollTransfer_dim3 BIT NULL, PayrollTransfer_dim4 BIT NULL,
    PayrollTransfer_dim5 BIT NULL, PayrollTransfer_dim6 BIT NULL, PayrollTransfer_dim7 BIT NULL, PayrollTransfer_dim8 BIT NULL,
    PayrollTransfer_dim9 BIT NULL, PayrollTransfer_dim10 BIT NULL)
GO

-- Timereg
CREATE TABLE t..Activities (
    ActivityID INT NOT NULL PRIMARY KEY,
    ActivityName NVARCHAR(50) NULL,
    ActivityGroups INT NULL,
    ActivityType INT NULL,
    ExcludeFromStatistics SMALLINT NULL,
    Remarks NVARCHAR(255) NULL,
    StdArea INT NULL,
    StdArticlePrice MONEY NULL,
    StdArticleRef NVARCHAR(50) NULL,
    StdCost MONEY NULL,
    StdDepartment INT NULL,
    StdPayrollPrice MONEY NULL,
    StdPayrollRef NVARCHAR(50) NULL,
    StdProject INT NULL,
    StdResponsiblity INT NULL,
    PriceCollectionRef INT NULL,
    ToInvoice SMALLINT NULL,
    GroupLevelInvoice SMALLINT NULL,
    BigbookRef INT NULL,
    ArticleRef NVARCHAR(50) NULL,
    NotActive SMALLINT NULL,
    Salarytype NVARCHAR(50) NULL,
    PriceFromArticle SMALLINT NULL,
    NeedExplaination SMALLINT NULL,
    ismachineactivity INT NULL,
    WSActivateOnWeb INT NULL,
    LastEdit DATETIME NULL,
    BudgetType INT NULL
)
GO
CREATE TABLE t..OrderHourActivityInclusion (
    Id INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Created DATETIME NOT NULL DEFAULT GETDATE(),
    OrderRef INT NOT NULL,
    HourActivityRef INT NOT NULL
)
GO
-- Hours, orders and absence codes (002-008, 011, 015, 020, 030, 052, 066, 067, 069)
CREATE TABLE t..AbsenceCodes (ID INT IDENTITY(1,1) PRIMARY KEY, Code INT NULL, Name NVARCHAR(50) NULL, Remark NVARCHAR(255) NULL,
    CreatedDate DATETIME NULL, CreatedBy INT NULL, LastEdit DATETIME NULL, LastEditBy INT NULL)
GO
CREATE TABLE c..VareLnOrdre (ID INT IDENTITY(1,1) PRIMARY KEY, Ordrenr INT NULL, ItemNr NVARCHAR(30) NULL, Varetekst NVARCHAR(100) NULL,
    Antall DECIMAL(18,4) NULL, Anbudtype INT NULL, MS_GroupInvoiceRef INT NULL)
GO
CREATE TABLE t..GroupInvoice (GroupID INT NOT NULL PRIMARY KEY, InvoiceGroup INT NULL, ClientYear INT NULL, InvoiceMode INT NULL, InvoiceStatus INT NULL,
    CreatedDate DATETIME NULL, AdmUserName NVARCHAR(50) NULL)
GO
CREATE TABLE t..InvoiceStatus (ID INT NOT NULL PRIMARY KEY, Name NVARCHAR(50) NULL)
GO
CREATE TABLE c..DEBITOR (Kontonr INT NOT NULL PRIMARY KEY, NameID INT NULL, Ikke_Aktiv SMALLINT NULL, KjedeNrEx NVARCHAR(50) NULL, MVANr NVARCHAR(50) NULL,
    Dim1 INT NULL, Dim2 INT NULL, Dim3 INT NULL, Dim4 INT NULL, Dim5 INT NULL, Dim6 INT NULL, Dim7 INT NULL, Dim8 INT NULL, Dim9 INT NULL, Dim10 INT NULL)
GO
CREATE TABLE c..ORDRE (Ordrenr INT NOT NULL PRIMARY KEY, ms_avsluttet SMALLINT NULL, Kundenr INT NULL, Kundenavn NVARCHAR(60) NULL,
    Adresse NVARCHAR(60) NULL, Adresse2 NVARCHAR(60) NULL, Postnr NVARCHAR(10) NULL, Poststed NVARCHAR(60) NULL, Landkode NVARCHAR(10) NULL,
    Kommentarer NVARCHAR(100) NULL, Fritekst NTEXT NULL, Levering NTEXT NULL, Rekvisisjon NVARCHAR(60) NULL, Vaar_Ref NVARCHAR(50) NULL,
    Deres_Ref NVARCHAR(50) NULL, Ordredato DATETIME NULL, Leveringsdato DATETIME NULL,
    Selgernr1 INT NULL, Selgernr2 INT NULL, Selgernr3 INT NULL, Selgernr4 INT NULL, Selgernr5 INT NULL,
    dim1 INT NULL, dim2 INT NULL, dim3 INT NULL, dim4 INT NULL, dim5 INT NULL, dim6 INT NULL, dim7 INT NULL, dim8 INT NULL, dim9 INT NULL, dim10 INT NULL)
GO
CREATE TABLE c..userdefFields (Navn NVARCHAR(50) NULL, tabell NVARCHAR(50) NULL)
GO
CREATE TABLE t..ActivityTypes (ActivityType INT NOT NULL PRIMARY KEY, Statistic INT NULL)
GO
CREATE TABLE t..Payroll (ID INT NOT NULL PRIMARY KEY, Type INT NULL, SalaryType NVARCHAR(20) NULL)
GO
-- CyteDex time import (CyteDex.TransImport in 018; run by 024, 027 and 029 AldaNor). t..Import_Batch is 043's ImportBatch (also used by 045/046).
CREATE TABLE t..Import_TransMain (
    ID INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Status SMALLINT NOT NULL DEFAULT 0,
    TransMainRef INT NULL,
    EditDate DATETIME NULL,
    TransType INT NULL,
    EmployeeRef INT NULL,
    Date DATETIME NULL,
    FromTime DATETIME NULL,
    ToTime DATETIME NULL,
    Amount DECIMAL(18,2) NULL,
    HourActivityRef INT NULL,
    CustomerRef INT NULL,
    OrderRef INT NULL,
    Remark NVARCHAR(255) NULL
)
GO
CREATE TABLE t..Import_TransInvoice (
    ID INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Import_TransMainRef INT NULL,
    TransInvoiceRef INT NULL,
    Amount FLOAT NULL,
    ArticleRef NVARCHAR(20) NULL,
    ArticleName NVARCHAR(100) NULL,
    Price DECIMAL(18,2) NULL,
    GridColRef INT NULL
)
GO
CREATE TABLE t..Import_TransPayroll (
    ID INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Import_TransMainRef INT NULL,
    TransPayrollRef INT NULL,
    Amount FLOAT NULL,
    GridColRef INT NULL,
    Rate DECIMAL(18,2) NULL,
    Cost DECIMAL(18,2) NULL
)
GO
CREATE TABLE t..Import_Batch (
    ID INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UserRef INT NULL,
    CreatedDate DATETIME NULL,
    ExpireDate DATETIME NULL,
    FinishedDate DATETIME NULL,
    Status INT NULL
)
GO
CREATE TABLE ty..TransMain (
    ID INT NOT NULL PRIMARY KEY,
    Import_TransMainRef INT NULL,
    TransType INT NULL,
    tl_EmployeeRef INT NULL,
    Date DATETIME NULL,
    FromTime DATETIME NULL,
    ToTime DATETIME NULL,
    Amount FLOAT NULL,
    ActivitiesRef INT NULL,
    CustomerRef INT NULL,
    OrderRef INT NULL,
    ItemNr NVARCHAR(30) NULL,
    Remarks NVARCHAR(255) NULL,
    ProjectRef INT NULL, DepartmentRef INT NULL, Responsibility INT NULL,
    y_Dimensjon_DimType4 INT NULL, y_Dimensjon_DimType5 INT NULL, y_Dimensjon_DimType6 INT NULL, y_Dimensjon_DimType7 INT NULL,
    y_Dimensjon_DimType8 INT NULL, y_Dimensjon_DimType9 INT NULL, y_Dimensjon_DimType10 INT NULL,
    GroupInvoiceRef INT NULL, PrevGroupInvoiceRef INT NULL, TempGroupInvoiceRef INT NULL
)
GO
CREATE TABLE ty..TransInvoice (
    ID INT NOT NULL PRIMARY KEY,
    TransMainRef INT NULL,
    Amount FLOAT NULL,
    ArticleRef NVARCHAR(20) NULL,
    ArticleName NVARCHAR(100) NULL,
    ArticlePrice DECIMAL(18,2) NULL,
    GridColRef INT NULL,
    OrderRef INT NULL
)
GO
CREATE TABLE ty..TransPayroll (
    ID INT NOT NULL PRIMARY KEY,
    TransMainRef INT NULL,
    Amount FLOAT NULL,
    GridColRef INT NULL,
    Sats DECIMAL(18,2) NULL,
    Cost DECIMAL(18,2) NULL,
    GroupPayrollRef INT NULL, PayrollPrice DECIMAL(18,4) NULL, Remarks NVARCHAR(255) NULL
)
GO
-- EvmeRio data import
CREATE TABLE t..Import_Handlers (ID INT IDENTITY(1,1) PRIMARY KEY, DataHandlerAQN NVARCHAR(500) NULL)
GO
CREATE TABLE t..Import_Data (ID INT IDENTITY(1,1) PRIMARY KEY, Description NVARCHAR(255) NULL, ExternalID NVARCHAR(100) NULL,
    Data NVARCHAR(MAX) NULL, CreatedDate DATETIME NULL, ImportedDate DATETIME NULL, Status SMALLINT NOT NULL,
    Import_SourceRef INT NULL, ImportAgentRef INT NULL, Import_HandlerRef INT NULL, Import_BatchRef INT NULL)
GO
CREATE TABLE t..Import_RegisterLink (ID INT IDENTITY(1,1) PRIMARY KEY, InternalID NVARCHAR(100) NULL, ExternalID NVARCHAR(100) NULL,
    Import_SourceRef INT NULL, Import_HandlerRef INT NULL, LastEdit DATETIME NULL, Register NVARCHAR(100) NULL)
GO
CREATE TABLE t..Import_Status (ID INT NOT NULL PRIMARY KEY, Locked SMALLINT NULL, UniUserId INT NULL, UserPcName NVARCHAR(100) NULL, LastEdit DATETIME NULL)
GO
-- The import lock row that 045's DataImporter takes and releases.
INSERT INTO t..Import_Status (ID, Locked) VALUES (3, 0)
GO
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
-- The CyteDex views that 056 reads, in their plainest form: tables of the views' columns (the views
-- themselves belong to the CyteDex side, and CREATE VIEW takes no database prefix).
CREATE TABLE t..vw_CyteDex_Employee (EmployeeNumber int PRIMARY KEY, EmployeeName nvarchar(255), Address1 nvarchar(255), Address2 nvarchar(255), PostalCode varchar(20), PostalArea nvarchar(100), EmailAddress varchar(255), PhoneNumber varchar(50), MobilePhoneNumber varchar(50), EmployeeNotActive smallint, SocialSecurityNumber varchar(20), Dim1 int, Dim2 int, Dim3 int, Dim4 int, Dim5 int, Dim6 int, Dim7 int, Dim8 int, Dim9 int, Dim10 int)
GO
CREATE TABLE t..vw_CyteDex_Seller (SellerNumber int PRIMARY KEY, SellerName nvarchar(50))
GO
CREATE TABLE t..vw_CyteDex_Customer (CustomerNumber int PRIMARY KEY, CustomerName nvarchar(255), Address1 nvarchar(255), Address2 nvarchar(255), PostalCode varchar(20), PostalArea nvarchar(100), EmailAddress varchar(255), PhoneNumber varchar(50), MobilePhoneNumber varchar(50), CustomerNotActive smallint, CustomerChainNo nvarchar(50), CustomerOrgNo nvarchar(50), Dim1 int, Dim2 int, Dim3 int, Dim4 int, Dim5 int, Dim6 int, Dim7 int, Dim8 int, Dim9 int, Dim10 int)
GO
CREATE TABLE t..vw_CyteDex_Article (ArticleNumber nvarchar(20) PRIMARY KEY, ArticleName nvarchar(100), ArticlePrice1 money)
GO
CREATE TABLE t..vw_CyteDex_SalaryType (SalaryTypeId nvarchar(20) PRIMARY KEY, SalaryTypeName nvarchar(100))
GO
CREATE TABLE t..vw_CyteDex_Order (OrderNumber int PRIMARY KEY, OrderNotActive smallint, CustomerNumber int, CustomerName nvarchar(60), Address1 nvarchar(60), Address2 nvarchar(60), PostalCode nvarchar(10), PostalArea nvarchar(60), CountryCode nvarchar(10), OrderComment nvarchar(100), OrderFreetext nvarchar(max), Seller1 int, Seller2 int, Seller3 int, Seller4 int, Seller5 int, Dim1 int, Dim2 int, Dim3 int, Dim4 int, Dim5 int, Dim6 int, Dim7 int, Dim8 int, Dim9 int, Dim10 int, OrderRequisition nvarchar(60), CompanyReference nvarchar(50), CustomerReference nvarchar(50), OrderDate datetime, DeliveryDate datetime, DeliveryAddress nvarchar(max))
GO
CREATE TABLE t..vw_CyteDex_OrderContract (ProjectNumber int PRIMARY KEY, ProjectName nvarchar(100), CustomerNumber int, ProjectDescription nvarchar(max), Responsible int, CaseWorker int, WorkPlace nvarchar(100), InvoiceText nvarchar(max), ProjectStatus int, Dim2 int, Dim3 int, Dim4 int, Dim5 int, Dim6 int, Dim7 int, Dim8 int, Dim9 int, Dim10 int)
GO
CREATE TABLE t..vw_CyteDex_Dim1 (DimensionID int PRIMARY KEY, DimensionName nvarchar(100), DimensionEnded int)
GO
CREATE TABLE t..vw_CyteDex_Dim2 (DimensionID int PRIMARY KEY, DimensionName nvarchar(100), DimensionEnded int)
GO
CREATE TABLE t..vw_CyteDex_Dim3 (DimensionID int PRIMARY KEY, DimensionName nvarchar(100), DimensionEnded int)
GO
CREATE TABLE t..vw_CyteDex_Dim4 (DimensionID int PRIMARY KEY, DimensionName nvarchar(100), DimensionEnded int)
GO
CREATE TABLE t..vw_CyteDex_Dim5 (DimensionID int PRIMARY KEY, DimensionName nvarchar(100), DimensionEnded int)
GO
CREATE TABLE t..vw_CyteDex_Dim6 (DimensionID int PRIMARY KEY, DimensionName nvarchar(100), DimensionEnded int)
GO
CREATE TABLE t..vw_CyteDex_Dim7 (DimensionID int PRIMARY KEY, DimensionName nvarchar(100), DimensionEnded int)
GO
CREATE TABLE t..vw_CyteDex_Dim8 (DimensionID int PRIMARY KEY, DimensionName nvarchar(100), DimensionEnded int)
GO
CREATE TABLE t..vw_CyteDex_Dim9 (DimensionID int PRIMARY KEY, DimensionName nvarchar(100), DimensionEnded int)
GO
CREATE TABLE t..vw_CyteDex_Dim10 (DimensionID int PRIMARY KEY, DimensionName nvarchar(100), DimensionEnded int)
GO
CREATE TABLE c..c_Name (ID int PRIMARY KEY, Name nvarchar(255))
GO
CREATE TABLE c..c_Address (ID int PRIMARY KEY, NameLink int, mail smallint, Delivery smallint, Address nvarchar(255), Address2 nvarchar(255), Postal_code varchar(20), City nvarchar(100))
GO
CREATE TABLE c..c_Phone (ID int PRIMARY KEY, NameLink int, standard smallint, phonetype int, Phone varchar(50))
GO
CREATE TABLE c..c_email (ID int PRIMARY KEY, NameLink int, standard smallint, mailadr varchar(255))
GO
CREATE TABLE c..NrSerie (Navn varchar(50) PRIMARY KEY, Neste int, id int, gruppeID int, registerID int, OppgaveID int, StandardSerie bit)
GO
IF NOT EXISTS (SELECT * FROM c..NrSerie WHERE Navn = 'navn')
    INSERT INTO c..NrSerie (Navn, Neste) VALUES ('navn', 1)
GO
CREATE TABLE c..tl_Employee (EmployeeNumber int PRIMARY KEY, NameID int, LastEdit datetime, SosialSecurityNumber varchar(20), Dim1 int, Dim2 int, Dim3 int, Dim4 int, Dim5 int, Dim6 int, Dim7 int, Dim8 int, Dim9 int, Dim10 int, EndDate DATETIME NULL, dontPayroll BIT NULL, adm_UserRef int, LockEmployeeToUser bit)
GO
CREATE TABLE c..Selger (Nr int PRIMARY KEY, Navn nvarchar(50) NOT NULL, LastEdit datetime)
GO
CREATE TABLE y..LN_EmployeeDetails (ID int PRIMARY KEY, EmpNo int, EmpStatus smallint)
GO
CREATE TABLE c..VARER (Varenr nvarchar(20) PRIMARY KEY, Varenavn1 nvarchar(100), Pris1 money)
GO
CREATE TABLE c..tl_SalaryType (Type nvarchar(20) PRIMARY KEY, Description nvarchar(100))
GO
CREATE TABLE c..OrderContract (ID int PRIMARY KEY, Dim1 int, Name nvarchar(100), MainCustomerNo int, Description ntext, Responsible int, CaseWorker int, WorkPlace nvarchar(100), InvoiceText ntext, SystemStatus int, Dim2 int, Dim3 int, Dim4 int, Dim5 int, Dim6 int, Dim7 int, Dim8 int, Dim9 int, Dim10 int)
GO
CREATE TABLE t..OrderLink (ID int PRIMARY KEY, OrderRef int)
GO
CREATE TABLE y..Dimensjon (ID int PRIMARY KEY, DimType int, DimTall int, Navn nvarchar(100), Ended int)
GO

-- Windows and settings: publishing (013), Uni plugins (031), employee categories (064), period locks (077)
CREATE TABLE c..Plugin (ID INT NOT NULL PRIMARY KEY, Name NVARCHAR(100) NULL)
GO
CREATE TABLE c..PluginAccess (PluginID INT NOT NULL, AllUsers BIT NULL, UserID INT NULL)
GO
CREATE TABLE c..PluginLayout (Id INT NOT NULL PRIMARY KEY, PluginID INT NOT NULL)
GO
CREATE TABLE c..PluginLayoutItem (Id INT NOT NULL PRIMARY KEY, layoutId INT NOT NULL)
GO
CREATE TABLE c..PluginLayoutProp (itemId INT NOT NULL)
GO
CREATE TABLE c..PluginEventhandler (PluginID INT NOT NULL)
GO
CREATE TABLE t..Employee_Category (ID INT NOT NULL PRIMARY KEY, CategoryName NVARCHAR(100) NULL)
GO
CREATE TABLE t..Employee_Category_link (EmployeeCategoryRef INT NOT NULL, EmployeeNumberRef INT NOT NULL)
GO
CREATE TABLE t..PeriodLock (Id INT IDENTITY(1,1) NOT NULL PRIMARY KEY, FromDate DATETIME NOT NULL, ToDate DATETIME NOT NULL,
    Locked SMALLINT NOT NULL, EmployeeRef INT NOT NULL, CreatedByUser INT NULL, Created DATETIME NULL)
GO
-- Payroll (003/072 salary type defaults, 010/022 CSV export, 004/073 export, 012/080/076 cost update)
CREATE TABLE t..PayrollSalaryTypeDefaults (SalaryTypeRef NVARCHAR(20) NOT NULL, IsDefault BIT NULL)
GO
CREATE TABLE t..PayrollCost (ID INT IDENTITY(1,1) PRIMARY KEY, tl_EmployeeRef INT NOT NULL, PayrollRef NVARCHAR(20) NOT NULL,
    cost DECIMAL(18,4) NULL, rate DECIMAL(18,4) NULL, dontPayroll BIT NULL, dontUpdate BIT NULL, LastChanged DATETIME NULL)
GO
CREATE TABLE c..ActivityComments (MS_TransMainRef INT NOT NULL, Comment NTEXT NULL)
GO
CREATE TABLE y..Dimensjonstype (id INT NOT NULL PRIMARY KEY, navn NVARCHAR(50) NULL, PlatformTypeNumber INT NULL)
GO
CREATE TABLE y..LN_TransType (ID NVARCHAR(20) NOT NULL PRIMARY KEY, Typename NVARCHAR(100) NULL, TR_CalcCostPercent DECIMAL(18,4) NULL)
GO
