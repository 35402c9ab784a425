-- tables and views of valmebex (mariadb); the installer runs each piece between the separator lines on its own
alter database character set utf8mb4 collate utf8mb4_general_ci
GO
create table Fm_user (
  u_id int auto_increment invisible primary key,
  u_name varchar(50) not null,
  u_pass varchar(50),
  u_nc varchar(50),
  u_mail varchar(100)
) charset=utf8mb4
GO
create table Fm_group (
  g_id int auto_increment primary key,
  g_name varchar(50)
) charset=utf8mb4
GO
create table Fm_role (
  r_id int auto_increment primary key,
  r_name varchar(50),
  g_id int
) charset=utf8mb4
GO
create table Fm_urcenter (
  c_id int auto_increment invisible primary key,
  u_id int,
  r_id int
) charset=utf8mb4
GO
create table Fm_menu (
  m_id int auto_increment primary key,
  m_name varchar(50),
  m_url varchar(255),
  m_parent int not null default 0
) charset=utf8mb4
GO
create table Fm_power (
  p_id int auto_increment primary key,
  m_id int,
  r_id int
) charset=utf8mb4
GO
create table Fm_member_menu (
  mid int auto_increment primary key,
  mname varchar(50),
  murl varchar(255),
  parent int not null default 0
) charset=utf8mb4
GO
create table Fm_member_power (
  pid int auto_increment primary key,
  mid int,
  rid int
) charset=utf8mb4
GO
create table Fm_login (
  lo_id int auto_increment primary key,
  lo_user varchar(50),
  lo_ip varchar(50),
  lo_time datetime default current_timestamp
) charset=utf8mb4
GO
create table Fm_webset (
  sid int primary key,
  webname varchar(100),
  weburl varchar(255),
  title varchar(255),
  uppath varchar(255),
  keyword varchar(255),
  intro text,
  banquan text,
  beian varchar(100),
  member tinyint(1) not null default 1,
  tougao tinyint(1) not null default 1,
  html varchar(255)
) charset=utf8mb4
GO
create table Fm_affiche (
  aff_id int auto_increment primary key,
  aff_title varchar(255),
  aff_content text,
  aff_user varchar(50),
  aff_btime datetime default current_timestamp,
  aff_look int default 0
) charset=utf8mb4
GO
create table Fm_link (
  link_id int auto_increment primary key,
  link_name varchar(100),
  link_url varchar(255),
  link_px int default 0,
  link_type tinyint(1) not null default 0,
  link_logo varchar(255),
  link_intro text
) charset=utf8mb4
GO
create table Fm_adclass (
  acid int auto_increment primary key,
  acname varchar(100),
  acintro text
) charset=utf8mb4
GO
create table Fm_ad (
  adid int auto_increment primary key,
  acid int,
  adletter text,
  adpic varchar(255),
  adjs text,
  adurl varchar(255)
) charset=utf8mb4
GO
create table Fm_singlepage (
  sid int auto_increment primary key,
  stitle varchar(255),
  skeywords varchar(255),
  sintro text,
  scontent longtext,
  stemplates varchar(255),
  spath varchar(255)
) charset=utf8mb4
GO
create table Fm_column (
  cl_id int primary key,
  cl_name varchar(100),
  cl_tg tinyint(1) not null default 1,
  cl_xs tinyint(1) not null default 1,
  cl_path varchar(255),
  cl_location tinyint(1) not null default 1,
  cl_options int default 0,
  cl_attribute int default 0,
  cl_temp_index varchar(255),
  cl_temp_list varchar(255),
  cl_temp_cont varchar(255),
  cl_content varchar(255),
  cl_default varchar(255),
  cl_list varchar(255),
  cl_url varchar(255),
  cl_keyword varchar(255),
  cl_intro text,
  cl_parent varchar(100),
  cl_px int default 0
) charset=utf8mb4
GO
create table Fm_model_main (
  docid int auto_increment primary key,
  colid int,
  title varchar(255),
  head tinyint(1) not null default 0,
  map tinyint(1) not null default 0,
  flash tinyint(1) not null default 0,
  commend tinyint(1) not null default 0,
  bold tinyint(1) not null default 0,
  writertime datetime default current_timestamp,
  username varchar(50),
  click int default 0,
  audit tinyint(1) not null default 0,
  comment tinyint(1) not null default 1,
  color varchar(50),
  keyword varchar(255),
  intro text,
  html tinyint(1) not null default 0,
  topclick int default 0,
  tread int default 0,
  thumbnail varchar(255)
) charset=utf8mb4
GO
create table Fm_model_article (
  docid int primary key,
  content longtext,
  author varchar(100),
  source varchar(100)
) charset=utf8mb4
GO
create table Fm_model_htm (
  docid int not null,
  path varchar(255) not null,
  primary key (docid, path)
) charset=utf8mb4
GO
create table Fm_author (
  au_id int auto_increment primary key,
  au_name varchar(100)
) charset=utf8mb4
GO
create table Fm_source (
  so_id int auto_increment primary key,
  so_name varchar(100)
) charset=utf8mb4
GO
create table Fm_comment (
  comid int auto_increment primary key,
  username varchar(50),
  content text,
  writetime datetime default current_timestamp,
  docid int,
  ip varchar(50),
  lou int default 0,
  support int default 0,
  against int default 0
) charset=utf8mb4
GO
-- users with their role and group (a user without a role still shows, with empty role columns)
create or replace view Fm_user_view as
select u.u_id, u.u_name, u.u_pass, u.u_nc, u.u_mail, c.c_id, c.r_id, r.r_name, r.g_id, g.g_name
from Fm_user u
left join Fm_urcenter c on c.u_id = u.u_id
left join Fm_role r on r.r_id = c.r_id
left join Fm_group g on g.g_id = r.g_id
GO
create or replace view Fm_role_view as
select r.r_id, r.r_name, r.g_id, g.g_name
from Fm_role r
left join Fm_group g on g.g_id = r.g_id
GO
-- documents with their section
create or replace view Fm_model_view as
select m.*, c.cl_name, c.cl_path
from Fm_model_main m
left join Fm_column c on c.cl_id = m.colid
GO
-- every document (audited or not) with its text, its section and path, the address of its static file
create or replace view Fm_model_article_view as
select m.*, a.content, a.author, a.source, c.cl_name, c.cl_path,
  concat('/', c.cl_path, replace(c.cl_content, '{docid}', m.docid)) as path
from Fm_model_main m
left join Fm_model_article a on a.docid = m.docid
left join Fm_column c on c.cl_id = m.colid
GO
-- comments with the title of their document
create or replace view Fm_comment_view as
select cm.*, m.title
from Fm_comment cm
left join Fm_model_main m on m.docid = cm.docid
GO
-- advertisements with their class
create or replace view Fm_adclass_ad as
select a.adid, a.acid, a.adletter, a.adpic, a.adjs, a.adurl, c.acname, c.acintro
from Fm_ad a
left join Fm_adclass c on c.acid = a.acid
