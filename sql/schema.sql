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
