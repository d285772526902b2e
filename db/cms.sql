-- The CMS database (Web.config ConnCMS).
create table d_infotype(infotypeid serial primary key, infotype varchar(50), typename varchar(100), parentname varchar(100));
create table contents(ContentID serial primary key, info_biaoti varchar(200), info_neirong text, info_zuozhe varchar(50), info_fabushijian timestamp default now(), info_click int default 0, info_status int default 0, info_level int default 0, info_typecode varchar(50), InfoType varchar(50));
create view v_index_tzgg as select * from contents where info_status = 1 and info_typecode = 'TZGG' order by info_fabushijian desc;
create view v_index_zxwj as select * from contents where info_status = 1 and info_typecode = 'ZXWJ' order by info_fabushijian desc;
create view v_index_bgt as select * from contents where info_status = 1 and info_typecode = 'BGT' order by info_fabushijian desc;
create view v_index_qycx as select * from contents where info_status = 1 and info_typecode = 'QYCX' order by info_fabushijian desc;
create table SiteLeftMenu(NodeId serial primary key, ParentId int, NodeName varchar(100), TypeCode varchar(50), Address varchar(200), Target varchar(50), state int default 1);
create table UserInfo(LoginID serial primary key, LoginName varchar(50), Password varchar(32), UserVerify varchar(20), UserType varchar(20), UserEndTime timestamp);
create table MSS_UploadFiles(FileID serial primary key, FileName varchar(200), NewFileName varchar(200), DeptCode varchar(50), UploadTime timestamp default now());
create table DBLog(LogID serial primary key, LogTime timestamp, IP varchar(50), Action varchar(100), Description varchar(200), Url varchar(1000));
-- The root that PageTop finds its navigation menu under, by this name.
insert into SiteLeftMenu(ParentId, NodeName) values(0, '导航菜单');
