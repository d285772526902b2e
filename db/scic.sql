-- The SCIC database (Web.config ConnSCIC): firms, projects, and their awards, penalties and accidents.
create table qyjbqkb(Enterprise_ID int primary key, enterp_nam varchar(200));
create table cxxmjbqkb(itm_number varchar(50) primary key, gcmc varchar(200));
create table pjpyqkb(prize_id int primary key, itm_number varchar(50), cred_nam varchar(200), cred_dat timestamp, sfgs_bz int);
create table prize_enterp(prize_id int, Enterprise_ID int);
create table xzcfqkb(penalty_id int primary key, itm_number varchar(50), cfzl varchar(200), cfrq timestamp, sfgs_bz int);
create table penalty_enterp(penalty_id int, Enterprise_ID int);
create table zlsgqkb(accident_id int primary key, itm_number varchar(50), sgbt varchar(200), sgfsrq timestamp, sfgs_bz int);
create table aqsgqkb(accident_id int primary key, itm_number varchar(50), sgbt varchar(200), sgfsrq timestamp, sfgs_bz int);
