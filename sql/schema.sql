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
CREATE TABLE t..Import_Batch (ID INT IDENTITY(1,1) PRIMARY KEY, UserRef INT NULL, CreatedDate DATETIME NULL, ExpireDate DATETIME NULL,
    FinishedDate DATETIME NULL, Status INT NULL)
GO
