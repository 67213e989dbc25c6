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
CREATE TABLE t..Company (BranchTypesRef INT NULL)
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
