-- The tables that MaterialByShopEdit.aspx and POSMySQL read and write.
create table if not exists materialLevel (
    MaterialLevelID int not null primary key,
    MaterialLevelName varchar(200) not null,
    Deleted int not null default 0
) default charset = utf8mb4;

create table if not exists materialgroup (
    MaterialGroupID int not null primary key,
    MaterialGroupName varchar(200) not null,
    MaterialLevelID int not null,
    MaterialGroupType int not null default 0,
    Deleted int not null default 0
) default charset = utf8mb4;

create table if not exists materialdept (
    MaterialDeptID int not null primary key,
    MaterialDeptName varchar(200) not null,
    MaterialGroupID int not null,
    Deleted int not null default 0
) default charset = utf8mb4;

create table if not exists materials (
    MaterialID int not null primary key,
    MaterialCode varchar(50) not null,
    MaterialName varchar(200) not null,
    MaterialDeptID int not null,
    Deleted int not null default 0
) default charset = utf8mb4;

-- DocumentTypeID is text: an empty DocType in the page's query string is stored as it is.
create table if not exists materialdocumenttypeselectsetting (
    SettingGroupID int not null,
    DocumentTypeID varchar(50) not null,
    MaterialID int not null
) default charset = utf8mb4;

create table if not exists materialdocumenttypeselectsettingshop (
    SettingGroupID int not null,
    ProductLevelID int not null
) default charset = utf8mb4;

create table if not exists shop_data (
    ShopID int not null primary key,
    ShopName varchar(200) not null,
    ProductLevelID int not null,
    Deleted int not null default 0
) default charset = utf8mb4;
