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
    Amount DECIMAL(18,2) NULL,
    ActivitiesRef INT NULL,
    CustomerRef INT NULL,
    OrderRef INT NULL,
    Remarks NVARCHAR(255) NULL
)
GO
CREATE TABLE ty..TransInvoice (
    ID INT NOT NULL PRIMARY KEY,
    TransMainRef INT NULL,
    Amount FLOAT NULL,
    ArticleRef NVARCHAR(20) NULL,
    ArticleName NVARCHAR(100) NULL,
    ArticlePrice DECIMAL(18,2) NULL,
    GridColRef INT NULL
)
GO
CREATE TABLE ty..TransPayroll (
    ID INT NOT NULL PRIMARY KEY,
    TransMainRef INT NULL,
    Amount FLOAT NULL,
    GridColRef INT NULL,
    Sats DECIMAL(18,2) NULL,
    Cost DECIMAL(18,2) NULL
)
GO
