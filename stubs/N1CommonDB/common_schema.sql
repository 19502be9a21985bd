-- Stand-in for the maker's registration server (the common database N1CommonDB), which is not to
-- be had here. DataBaseHandler signs in to it with the user name and password from AppSettings.xml
-- (N1User_Get) and takes from the returned row where the user's private database is and the login
-- for it. This stand-in holds one local user whose private database is on this machine.
--
-- Load it with the local user's settings set first (setup-db.sh does this):
--   SET @WebUserName = '...', @WebUserPwd = '...', @DbServerName = '127.0.0.1', @DbServerPort = '3306',
--       @DbDatabase = '...', @DbLoginName = '...', @DbLoginPassword = '...';
-- Re-runnable, once for each local user: the table is kept, the procedure replaced, and the user's
-- row rewritten.

CREATE DATABASE IF NOT EXISTS N1CommonDB CHARACTER SET utf8mb4;
USE N1CommonDB;

-- One row per registered user; the columns are those DataBaseHandler reads (N1UserCommonDetails).
CREATE TABLE IF NOT EXISTS n1user (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    N1CompanyID INT NULL,
    LName VARCHAR(100) NULL,
    FName VARCHAR(100) NULL,
    WebUserName VARCHAR(100) NOT NULL,
    -- SHA-256 of the password (hex); N1User_Get compares the hash of the password it is given.
    WebUserPwd CHAR(64) NOT NULL,
    DbLoginName VARCHAR(100) NULL,
    DbLoginPassword VARCHAR(100) NULL,
    UserRegistrationName VARCHAR(100) NULL,
    UserExpirationdate DATETIME NULL,
    CompanyName VARCHAR(255) NULL,
    IsSqlServerTF TINYINT(1) NOT NULL DEFAULT 0,
    DbServerName VARCHAR(255) NULL,
    DbServerPort VARCHAR(10) NULL,
    DbBackupName VARCHAR(255) NULL,
    DbBackupPort VARCHAR(10) NULL,
    DbDatabase VARCHAR(64) NULL,
    AttachPhpUrl VARCHAR(255) NULL,
    UNIQUE KEY WebUserName (WebUserName)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP PROCEDURE IF EXISTS N1User_Get;
DELIMITER //
-- The user with this user name and password, when the registration has not expired; ID and
-- N1CompanyID narrow the match when given. Editor and Filter are part of the call and not used.
CREATE PROCEDURE N1User_Get(
    IN _ID INT,
    IN _N1CompanyID INT,
    IN _WebUserName VARCHAR(100),
    IN _WebUserPwd VARCHAR(100),
    IN _Editor VARCHAR(100),
    IN _Filter VARCHAR(255)
)
BEGIN
    SELECT ID, N1CompanyID, LName, FName, WebUserName, WebUserPwd, DbLoginName, DbLoginPassword,
           UserRegistrationName, UserExpirationdate, CompanyName, IsSqlServerTF, DbServerName, DbServerPort,
           DbBackupName, DbBackupPort, DbDatabase, AttachPhpUrl
    FROM n1user
    WHERE WebUserName = _WebUserName
      AND WebUserPwd = SHA2(_WebUserPwd, 256)
      AND (_ID IS NULL OR ID = _ID)
      AND (_N1CompanyID IS NULL OR N1CompanyID = _N1CompanyID)
      AND (UserExpirationdate IS NULL OR UserExpirationdate >= NOW());
END//
DELIMITER ;

-- The local user (a new row for a new user name, kept by WebUserName).
INSERT INTO n1user (N1CompanyID, LName, FName, WebUserName, WebUserPwd, DbLoginName, DbLoginPassword,
                    UserRegistrationName, CompanyName, IsSqlServerTF, DbServerName, DbServerPort, DbDatabase)
VALUES (1, 'User', 'Local', @WebUserName, SHA2(@WebUserPwd, 256), @DbLoginName, @DbLoginPassword,
        @WebUserName, 'Local', 0, @DbServerName, @DbServerPort, @DbDatabase)
ON DUPLICATE KEY UPDATE
    WebUserName = VALUES(WebUserName), WebUserPwd = VALUES(WebUserPwd), DbLoginName = VALUES(DbLoginName),
    DbLoginPassword = VALUES(DbLoginPassword), UserRegistrationName = VALUES(UserRegistrationName),
    DbServerName = VALUES(DbServerName), DbServerPort = VALUES(DbServerPort), DbDatabase = VALUES(DbDatabase);
