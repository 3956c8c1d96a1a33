CREATE TABLE ZL_User (
    UserID INTEGER PRIMARY KEY AUTOINCREMENT,
    UserName NVARCHAR(50) NOT NULL UNIQUE
);
CREATE TABLE ZL_Projects (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Name NVARCHAR(255),
    TypeID INTEGER,
    Price REAL,
    UserID INTEGER,
    Requirements NTEXT,
    BeginTime DATETIME,
    Leader NVARCHAR(255),
    CompletionTime DATETIME,
    ProjectLevel INTEGER,
    AuditStatus INTEGER,
    ProStatus INTEGER,
    IsSystem BIT,
    UserInfo NTEXT,
    WebCoding NTEXT,
    Rating INTEGER,
    ApplicationTime DATETIME
);
CREATE TABLE ZL_MisInfo (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Title NVARCHAR(255),
    Content NTEXT,
    CreateTime DATETIME,
    ProID INTEGER,
    MID INTEGER,
    Inputer NVARCHAR(255),
    Type INTEGER,
    Level INTEGER,
    IsElit INTEGER,
    Status INTEGER DEFAULT 0,
    IsShare NVARCHAR(255)
);
