-- MariaDB stand-in for the site's SQL Server database: the tables, seed rows and procedures of ADMIN/frmModifyUser.aspx.
-- Loaded by start.sh as root; the site signs in as webadmin, which may only run the procedures.
DROP DATABASE IF EXISTS modifyuser;
CREATE DATABASE modifyuser;
USE modifyuser;

-- Masters: sType O occupation, T tax status, S state (with its country), L location.
CREATE TABLE tblMaster (
    sType char(1) NOT NULL, sCode varchar(10) NOT NULL, sDesc varchar(50) NOT NULL, sCountry varchar(50) NULL,
    PRIMARY KEY (sType, sCode));
INSERT INTO tblMaster VALUES
    ('O','01','Service',NULL), ('O','02','Business',NULL), ('O','03','Student',NULL),
    ('T','01','Individual',NULL), ('T','02','NRI',NULL), ('T','03','On behalf of minor',NULL),
    ('S','KA','Karnataka','India'), ('S','MH','Maharashtra','India'), ('S','TN','Tamil Nadu','India'),
    ('L','01','Mumbai',NULL), ('L','02','Bengaluru',NULL), ('L','03','Chennai',NULL);

CREATE TABLE tblUser (
    sUserId varchar(20) NOT NULL, sGroupId varchar(20) NOT NULL, dDOB date NULL,
    sAddress1 varchar(100) NOT NULL DEFAULT '', sAddress2 varchar(100) NOT NULL DEFAULT '', sAddress3 varchar(100) NOT NULL DEFAULT '',
    sCountry varchar(50) NOT NULL DEFAULT '', sCity varchar(50) NOT NULL DEFAULT '', sPIN varchar(10) NOT NULL DEFAULT '',
    sPhoneNo varchar(20) NOT NULL DEFAULT '', sPhoneNoOff varchar(20) NOT NULL DEFAULT '', sMobile varchar(15) NOT NULL DEFAULT '',
    sFax varchar(20) NOT NULL DEFAULT '', sFaxOff varchar(20) NOT NULL DEFAULT '', sEmail varchar(100) NOT NULL DEFAULT '',
    sGuardianFName varchar(50) NOT NULL DEFAULT '', sGuardianLName varchar(50) NOT NULL DEFAULT '', sGuardianPAN varchar(10) NOT NULL DEFAULT '',
    dGuardianDOB date NULL, sGuardianAddress varchar(200) NOT NULL DEFAULT '',
    sNomineeFName varchar(50) NOT NULL DEFAULT '', sNomineeLName varchar(50) NOT NULL DEFAULT '', sNomineeRelation varchar(30) NOT NULL DEFAULT '',
    dNomineeDOB date NULL, sNomineeAddress varchar(200) NOT NULL DEFAULT '', nCategory int NOT NULL DEFAULT 1,
    sMasterOCode varchar(10) NOT NULL DEFAULT '', sMasterTSCode varchar(10) NOT NULL DEFAULT '',
    sMasterSCode varchar(10) NOT NULL DEFAULT '', sMasterLCode varchar(10) NOT NULL DEFAULT '',
    PRIMARY KEY (sUserId, sGroupId));
INSERT INTO tblUser (sUserId, sGroupId, dDOB, sAddress1, sAddress2, sCountry, sCity, sPIN, sMobile, sEmail,
    sNomineeFName, sNomineeRelation, dNomineeDOB, sNomineeAddress, sMasterOCode, sMasterTSCode, sMasterSCode, sMasterLCode) VALUES
    ('U1001','G1','1980-05-14','12 Hill Road','Bandra','India','Mumbai','400050','9820012345','asha@example.com',
        'Ravi','Spouse','1978-02-01','12 Hill Road, Mumbai','02','01','MH','01'),
    ('U1002','G1','1975-11-30','4 MG Road','','India','Bengaluru','560001','9845011111','kiran@example.com','','',NULL,'','01','01','KA','02'),
    ('U1003','G1','1990-01-20','8 Beach Road','','India','Chennai','600001','9840022222','meena@example.com','','',NULL,'','01','01','TN','03'),
    ('U1004','G1','2015-07-09','3 Park Street','','India','Mumbai','400001','9820033333','arjun@example.com','','',NULL,'','03','03','MH','01'),
    ('U1005','G1','1985-03-03','9 Lake View','','India','Mumbai','400002','9820044444','neha@example.com','','',NULL,'','01','01','MH','01'),
    ('U1006','G1',NULL,'5 Station Road','','India','Mumbai','400003','9820055555','dev@example.com','','',NULL,'','01','01','MH','01');

-- Modify requests: sKind C (contact details) or MF (mutual fund details); sStatusCode 001 until it is confirmed.
CREATE TABLE tblModifyRequest (
    nRequestId int AUTO_INCREMENT PRIMARY KEY, sUserId varchar(20) NOT NULL, sGroupId varchar(20) NOT NULL,
    sKind varchar(2) NOT NULL, sStatusCode char(3) NOT NULL DEFAULT '001', dtRequested datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
    nAccountChange int NULL, sAddress1 varchar(100), sAddress2 varchar(100), sAddress3 varchar(100), sCountry varchar(50),
    sState varchar(50), sCity varchar(50), sPIN varchar(10), sPhoneNo varchar(20), sPhoneNoOff varchar(20), sMobile varchar(15),
    sFax varchar(20), sFaxOff varchar(20), sEmail varchar(100), sMasterLCode varchar(10), sMasterOCode varchar(10),
    sMasterSCode varchar(10), sMasterTSCode varchar(10),
    sGuardianFName varchar(50), sGuardianLName varchar(50), sGuardianPAN varchar(10), sNomineeFName varchar(50),
    sNomineeLName varchar(50), sNomineeRelation varchar(30), sNomineeDOB varchar(10), sRequestedBy varchar(20),
    sGuardianDOB varchar(10), sGuardianAddress varchar(200), sNomineeAddress varchar(200));
INSERT INTO tblModifyRequest (sUserId, sGroupId, sKind) VALUES ('U1005','G1','MF');

CREATE PROCEDURE stp_GetOccupationMasterDetails()
    SELECT sCode AS sMasterOccupationCode, sDesc AS sMasterOccupationDesc FROM tblMaster WHERE sType = 'O' ORDER BY sCode;
CREATE PROCEDURE stp_GetTaxStatusMasterDetails()
    SELECT sCode AS sMasterTaxStatusCode, sDesc AS sMasterTaxStatusDesc FROM tblMaster WHERE sType = 'T' ORDER BY sCode;
CREATE PROCEDURE stp_GetStateMasterDetails()
    SELECT sCode AS sMasterStateCode, sDesc AS sMasterStateDesc, sCountry FROM tblMaster WHERE sType = 'S' ORDER BY sDesc;
CREATE PROCEDURE stp_GetLocationMasterDetails()
    SELECT sCode AS sMasterLocationCode, sDesc AS sMasterLocationDesc FROM tblMaster WHERE sType = 'L' ORDER BY sCode;

CREATE PROCEDURE stp_GetUserDetails(pUserId varchar(20), pGroupId varchar(20))
    SELECT sUserId, sGroupId, IFNULL(DATE_FORMAT(dDOB, '%d-%m-%Y'), '') AS SADOB, sAddress1, sAddress2, sAddress3, sCountry,
        sCity, sPIN, sPhoneNo, sPhoneNoOff, sMobile, sFax, sFaxOff, sEmail, sGuardianFName, sGuardianLName, sGuardianPAN,
        IFNULL(DATE_FORMAT(dGuardianDOB, '%d-%m-%Y'), '') AS sGuardianDOB, sGuardianAddress, sNomineeFName, sNomineeLName,
        sNomineeRelation, IFNULL(DATE_FORMAT(dNomineeDOB, '%d-%m-%Y'), '') AS sNomineeDOB, sNomineeAddress, nCategory
    FROM tblUser WHERE sUserId = pUserId AND sGroupId = pGroupId;
CREATE PROCEDURE stp_GetAdditionalContactDetails(pUserId varchar(20))
    SELECT sMasterOCode, sMasterTSCode, sMasterSCode, sMasterLCode FROM tblUser WHERE sUserId = pUserId;
CREATE PROCEDURE stp_GetModifyUserStatus(pUserId varchar(20), pGroupId varchar(20), pKind varchar(2))
    SELECT sStatusCode FROM tblModifyRequest WHERE sUserId = pUserId AND sGroupId = pGroupId AND sKind = pKind
    ORDER BY nRequestId DESC LIMIT 1;

CREATE PROCEDURE stp_ModifyRequestContactDetails(pUserId varchar(20), pGroupId varchar(20), pAccountChange int,
    pAddress1 varchar(100), pAddress2 varchar(100), pAddress3 varchar(100), pCountry varchar(50), pState varchar(50),
    pCity varchar(50), pPIN varchar(10), pPhoneNo varchar(20), pPhoneNoOff varchar(20), pMobile varchar(15),
    pFax varchar(20), pFaxOff varchar(20), pEmail varchar(100),
    pMasterLCode varchar(10), pMasterOCode varchar(10), pMasterSCode varchar(10), pMasterTSCode varchar(10))
    INSERT INTO tblModifyRequest (sUserId, sGroupId, sKind, nAccountChange, sAddress1, sAddress2, sAddress3, sCountry, sState,
        sCity, sPIN, sPhoneNo, sPhoneNoOff, sMobile, sFax, sFaxOff, sEmail, sMasterLCode, sMasterOCode, sMasterSCode, sMasterTSCode)
    VALUES (pUserId, pGroupId, 'C', pAccountChange, pAddress1, pAddress2, pAddress3, pCountry, pState,
        pCity, pPIN, pPhoneNo, pPhoneNoOff, pMobile, pFax, pFaxOff, pEmail, pMasterLCode, pMasterOCode, pMasterSCode, pMasterTSCode);
CREATE PROCEDURE stp_ModifyRequestMutualFundDetails(pUserId varchar(20), pGroupId varchar(20),
    pGuardianFName varchar(50), pGuardianLName varchar(50), pGuardianPAN varchar(10), pNomineeFName varchar(50),
    pNomineeLName varchar(50), pNomineeRelation varchar(30), pNomineeDOB varchar(10), pRequestedBy varchar(20),
    pGuardianDOB varchar(10), pGuardianAddress varchar(200), pNomineeAddress varchar(200))
    INSERT INTO tblModifyRequest (sUserId, sGroupId, sKind, sGuardianFName, sGuardianLName, sGuardianPAN, sNomineeFName,
        sNomineeLName, sNomineeRelation, sNomineeDOB, sRequestedBy, sGuardianDOB, sGuardianAddress, sNomineeAddress)
    VALUES (pUserId, pGroupId, 'MF', pGuardianFName, pGuardianLName, pGuardianPAN, pNomineeFName,
        pNomineeLName, pNomineeRelation, pNomineeDOB, pRequestedBy, pGuardianDOB, pGuardianAddress, pNomineeAddress);

CREATE USER IF NOT EXISTS 'webadmin'@'127.0.0.1' IDENTIFIED BY 'webadmin';
GRANT EXECUTE ON modifyuser.* TO 'webadmin'@'127.0.0.1';
