-- stored procedures of valmebex (mariadb); parameters carry the names the business layer passes
create or replace procedure Fm_Admin_Login(in username varchar(255), in userpass varchar(255))
begin
  select Fm_user.u_id, Fm_user.u_name, Fm_user.u_nc, Fm_user.u_mail from Fm_user
  where Fm_user.u_name = username and Fm_user.u_pass = userpass;
end
GO
-- menu items of the roles named in the condition (columns m_id, m_name, m_url, m_parent, r_id)
create or replace procedure Fm_Admin_Menu(in `where` text)
begin
  execute immediate concat('select distinct m_id, m_name, m_url, m_parent from (select m.m_id, m.m_name, m.m_url, m.m_parent, p.r_id from Fm_menu m inner join Fm_power p on p.m_id = m.m_id) t where ', `where`, ' order by m_id');
end
GO
create or replace procedure Fm_Admin_UR(in u_id int)
begin
  select Fm_urcenter.r_id from Fm_urcenter where Fm_urcenter.u_id = u_id;
end
GO
create or replace procedure Fm_ad_ADD(out adid int, in adletter text, in adpic varchar(255), in adjs text, in adurl varchar(255), in acid int)
begin
  insert into Fm_ad(adletter, adpic, adjs, adurl, acid) values(adletter, adpic, adjs, adurl, acid);
  set adid = last_insert_id();
end
GO
create or replace procedure Fm_ad_Update(in adid int, in adletter text, in adpic varchar(255), in adjs text, in adurl varchar(255), in acid int)
begin
  update Fm_ad set Fm_ad.adletter = adletter, Fm_ad.adpic = adpic, Fm_ad.adjs = adjs, Fm_ad.adurl = adurl, Fm_ad.acid = acid
  where Fm_ad.adid = adid;
end
GO
create or replace procedure Fm_adclass_ADD(out acid int, in acname varchar(255), in acintro text)
begin
  insert into Fm_adclass(acname, acintro) values(acname, acintro);
  set acid = last_insert_id();
end
GO
create or replace procedure Fm_adclass_Update(in acid int, in acname varchar(255), in acintro text)
begin
  update Fm_adclass set Fm_adclass.acname = acname, Fm_adclass.acintro = acintro
  where Fm_adclass.acid = acid;
end
GO
create or replace procedure Fm_affiche_ADD(out aff_id int, in aff_title varchar(255), in aff_content text, in aff_user varchar(255), in aff_btime datetime, in aff_look int)
begin
  insert into Fm_affiche(aff_title, aff_content, aff_user, aff_btime, aff_look) values(aff_title, aff_content, aff_user, aff_btime, aff_look);
  set aff_id = last_insert_id();
end
GO
create or replace procedure Fm_affiche_Delete(in aff_id int)
begin
  delete from Fm_affiche where Fm_affiche.aff_id = aff_id;
end
GO
create or replace procedure Fm_affiche_Update(in aff_id int, in aff_title varchar(255), in aff_content text, in aff_user varchar(255), in aff_btime datetime, in aff_look int)
begin
  update Fm_affiche set Fm_affiche.aff_title = aff_title, Fm_affiche.aff_content = aff_content, Fm_affiche.aff_user = aff_user, Fm_affiche.aff_btime = aff_btime, Fm_affiche.aff_look = aff_look
  where Fm_affiche.aff_id = aff_id;
end
GO
-- children of the admin menu item m_id
create or replace procedure Fm_get_menu(in m_id int)
begin
  select Fm_menu.m_id, Fm_menu.m_name, Fm_menu.m_url, Fm_menu.m_parent from Fm_menu
  where Fm_menu.m_parent = m_id order by Fm_menu.m_id;
end
GO
-- powers (menu items) of role r_id
create or replace procedure Fm_get_power(in r_id int)
begin
  select Fm_power.p_id, Fm_power.m_id, Fm_power.r_id from Fm_power where Fm_power.r_id = r_id;
end
GO
-- member menu items with the roles that hold them, under a condition (columns mid, mname, murl, parent, rid)
create or replace procedure Fm_member_menu_proc(in `where` text)
begin
  execute immediate concat('select mid, mname, murl, parent, rid from (select mm.mid, mm.mname, mm.murl, mm.parent, mp.rid from Fm_member_menu mm inner join Fm_member_power mp on mp.mid = mm.mid) t where ', `where`, ' order by mid');
end
GO
-- roles of user uid with their group
create or replace procedure Fm_member_urcenter(in uid int)
begin
  select Fm_urcenter.u_id, Fm_urcenter.r_id, Fm_role.g_id from Fm_urcenter
  inner join Fm_role on Fm_role.r_id = Fm_urcenter.r_id
  where Fm_urcenter.u_id = uid;
end
GO
create or replace procedure Fm_singlepage_ADD(out sid int, in stitle varchar(255), in skeywords varchar(255), in sintro text, in scontent longtext, in stemplates varchar(255), in spath varchar(255))
begin
  insert into Fm_singlepage(stitle, skeywords, sintro, scontent, stemplates, spath) values(stitle, skeywords, sintro, scontent, stemplates, spath);
  set sid = last_insert_id();
end
GO
create or replace procedure Fm_singlepage_Update(in sid int, in stitle varchar(255), in skeywords varchar(255), in sintro text, in scontent longtext, in stemplates varchar(255), in spath varchar(255))
begin
  update Fm_singlepage set Fm_singlepage.stitle = stitle, Fm_singlepage.skeywords = skeywords, Fm_singlepage.sintro = sintro, Fm_singlepage.scontent = scontent, Fm_singlepage.stemplates = stemplates, Fm_singlepage.spath = spath
  where Fm_singlepage.sid = sid;
end
GO
create or replace procedure Query_Fm_column_ADD(in cl_id int, in cl_name varchar(255), in cl_tg tinyint(1), in cl_xs tinyint(1), in cl_path varchar(255), in cl_location tinyint(1), in cl_options int, in cl_attribute int, in cl_temp_index varchar(255), in cl_temp_list varchar(255), in cl_temp_cont varchar(255), in cl_content varchar(255), in cl_default varchar(255), in cl_list varchar(255), in cl_url varchar(255), in cl_keyword varchar(255), in cl_intro text, in cl_parent varchar(255), in cl_px int)
begin
  insert into Fm_column(cl_id, cl_name, cl_tg, cl_xs, cl_path, cl_location, cl_options, cl_attribute, cl_temp_index, cl_temp_list, cl_temp_cont, cl_content, cl_default, cl_list, cl_url, cl_keyword, cl_intro, cl_parent, cl_px)
  values(cl_id, cl_name, cl_tg, cl_xs, cl_path, cl_location, cl_options, cl_attribute, cl_temp_index, cl_temp_list, cl_temp_cont, cl_content, cl_default, cl_list, cl_url, cl_keyword, cl_intro, cl_parent, cl_px);
end
GO
-- a section's documents go with it, with the rows that deleting a document clears
create or replace procedure Query_Fm_column_Delete(in cl_id int)
begin
  delete from Fm_model_htm where Fm_model_htm.docid in (select docid from Fm_model_main where Fm_model_main.colid = cl_id);
  delete from Fm_model_article where Fm_model_article.docid in (select docid from Fm_model_main where Fm_model_main.colid = cl_id);
  delete from Fm_model_main where Fm_model_main.colid = cl_id;
  delete from Fm_column where Fm_column.cl_id = cl_id;
end
GO
create or replace procedure Query_Fm_column_Parent(in cl_id int, in cl_parent varchar(255))
begin
  update Fm_column set Fm_column.cl_parent = cl_parent
  where Fm_column.cl_id = cl_id;
end
GO
create or replace procedure Query_Fm_column_PxUpdate(in cl_id int, in cl_px int)
begin
  update Fm_column set Fm_column.cl_px = cl_px
  where Fm_column.cl_id = cl_id;
end
GO
create or replace procedure Query_Fm_column_Update(in cl_id int, in cl_name varchar(255), in cl_tg tinyint(1), in cl_xs tinyint(1), in cl_path varchar(255), in cl_location tinyint(1), in cl_options int, in cl_attribute int, in cl_temp_index varchar(255), in cl_temp_list varchar(255), in cl_temp_cont varchar(255), in cl_content varchar(255), in cl_default varchar(255), in cl_list varchar(255), in cl_url varchar(255), in cl_keyword varchar(255), in cl_intro text, in cl_parent varchar(255), in cl_px int)
begin
  update Fm_column set Fm_column.cl_name = cl_name, Fm_column.cl_tg = cl_tg, Fm_column.cl_xs = cl_xs, Fm_column.cl_path = cl_path, Fm_column.cl_location = cl_location, Fm_column.cl_options = cl_options, Fm_column.cl_attribute = cl_attribute, Fm_column.cl_temp_index = cl_temp_index, Fm_column.cl_temp_list = cl_temp_list, Fm_column.cl_temp_cont = cl_temp_cont, Fm_column.cl_content = cl_content, Fm_column.cl_default = cl_default, Fm_column.cl_list = cl_list, Fm_column.cl_url = cl_url, Fm_column.cl_keyword = cl_keyword, Fm_column.cl_intro = cl_intro, Fm_column.cl_parent = cl_parent, Fm_column.cl_px = cl_px
  where Fm_column.cl_id = cl_id;
end
GO
create or replace procedure Query_Fm_link_ADD(out link_id int, in link_name varchar(255), in link_url varchar(255), in link_px int, in link_type tinyint(1), in link_logo varchar(255), in link_intro text)
begin
  insert into Fm_link(link_name, link_url, link_px, link_type, link_logo, link_intro) values(link_name, link_url, link_px, link_type, link_logo, link_intro);
  set link_id = last_insert_id();
end
GO
create or replace procedure Query_Fm_link_Delete(in link_id int)
begin
  delete from Fm_link where Fm_link.link_id = link_id;
end
GO
create or replace procedure Query_Fm_link_Update(in link_id int, in link_name varchar(255), in link_url varchar(255), in link_px int, in link_type tinyint(1), in link_logo varchar(255), in link_intro text)
begin
  update Fm_link set Fm_link.link_name = link_name, Fm_link.link_url = link_url, Fm_link.link_px = link_px, Fm_link.link_type = link_type, Fm_link.link_logo = link_logo, Fm_link.link_intro = link_intro
  where Fm_link.link_id = link_id;
end
GO
create or replace procedure Query_Fm_login_ADD(out lo_id int, in lo_user varchar(255), in lo_ip varchar(255), in lo_time datetime)
begin
  insert into Fm_login(lo_user, lo_ip, lo_time) values(lo_user, lo_ip, lo_time);
  set lo_id = last_insert_id();
end
GO
create or replace procedure Query_Fm_login_Delete(in lo_id int)
begin
  delete from Fm_login where Fm_login.lo_id = lo_id;
end
GO
create or replace procedure Query_Fm_member_power_ADD(out pid int, in mid int, in rid int)
begin
  insert into Fm_member_power(mid, rid) values(mid, rid);
  set pid = last_insert_id();
end
GO
-- removes every member power of role rid
create or replace procedure Query_Fm_member_power_Delete(in rid int)
begin
  delete from Fm_member_power where Fm_member_power.rid = rid;
end
GO
create or replace procedure Query_Fm_model_article_ADD(in docid int, in content longtext, in author varchar(255), in source varchar(255))
begin
  insert into Fm_model_article(docid, content, author, source) values(docid, content, author, source);
end
GO
create or replace procedure Query_Fm_model_article_Update(in docid int, in content longtext, in author varchar(255), in source varchar(255))
begin
  update Fm_model_article set Fm_model_article.content = content, Fm_model_article.author = author, Fm_model_article.source = source
  where Fm_model_article.docid = docid;
end
GO
create or replace procedure Query_Fm_model_main_ADD(out docid int, in colid int, in title varchar(255), in head tinyint(1), in map tinyint(1), in flash tinyint(1), in commend tinyint(1), in bold tinyint(1), in writertime datetime, in username varchar(255), in click int, in audit tinyint(1), in comment tinyint(1), in color varchar(255), in keyword varchar(255), in intro text, in html tinyint(1), in topclick int, in tread int, in thumbnail varchar(255))
begin
  insert into Fm_model_main(colid, title, head, map, flash, commend, bold, writertime, username, click, audit, comment, color, keyword, intro, html, topclick, tread, thumbnail) values(colid, title, head, map, flash, commend, bold, writertime, username, click, audit, comment, color, keyword, intro, html, topclick, tread, thumbnail);
  set docid = last_insert_id();
end
GO
create or replace procedure Query_Fm_model_main_Delete(in docid int)
begin
  delete from Fm_model_main where Fm_model_main.docid = docid;
end
GO
create or replace procedure Query_Fm_model_main_Update(in docid int, in colid int, in title varchar(255), in head tinyint(1), in map tinyint(1), in flash tinyint(1), in commend tinyint(1), in bold tinyint(1), in writertime datetime, in username varchar(255), in click int, in audit tinyint(1), in comment tinyint(1), in color varchar(255), in keyword varchar(255), in intro text, in html tinyint(1), in topclick int, in tread int, in thumbnail varchar(255))
begin
  update Fm_model_main set Fm_model_main.colid = colid, Fm_model_main.title = title, Fm_model_main.head = head, Fm_model_main.map = map, Fm_model_main.flash = flash, Fm_model_main.commend = commend, Fm_model_main.bold = bold, Fm_model_main.writertime = writertime, Fm_model_main.username = username, Fm_model_main.click = click, Fm_model_main.audit = audit, Fm_model_main.comment = comment, Fm_model_main.color = color, Fm_model_main.keyword = keyword, Fm_model_main.intro = intro, Fm_model_main.html = html, Fm_model_main.topclick = topclick, Fm_model_main.tread = tread, Fm_model_main.thumbnail = thumbnail
  where Fm_model_main.docid = docid;
end
GO
create or replace procedure Query_Fm_power_ADD(out p_id int, in m_id int, in r_id int)
begin
  insert into Fm_power(m_id, r_id) values(m_id, r_id);
  set p_id = last_insert_id();
end
GO
create or replace procedure Query_Fm_power_Delete(in p_id int)
begin
  delete from Fm_power where Fm_power.p_id = p_id;
end
GO
-- removes every power of role r_id
create or replace procedure Query_Fm_power_Delete_1(in r_id int)
begin
  delete from Fm_power where Fm_power.r_id = r_id;
end
GO
create or replace procedure Query_Fm_role_ADD(out r_id int, in r_name varchar(255), in g_id int)
begin
  insert into Fm_role(r_name, g_id) values(r_name, g_id);
  set r_id = last_insert_id();
end
GO
create or replace procedure Query_Fm_role_Delete(in r_id int)
begin
  delete from Fm_role where Fm_role.r_id = r_id;
end
GO
create or replace procedure Query_Fm_role_Update(in r_id int, in r_name varchar(255), in g_id int)
begin
  update Fm_role set Fm_role.r_name = r_name, Fm_role.g_id = g_id
  where Fm_role.r_id = r_id;
end
GO
create or replace procedure Query_Fm_urcenter_ADD(out c_id int, in u_id int, in r_id int)
begin
  insert into Fm_urcenter(u_id, r_id) values(u_id, r_id);
  set c_id = last_insert_id();
end
GO
create or replace procedure Query_Fm_urcenter_Update(in c_id int, in u_id int, in r_id int)
begin
  update Fm_urcenter set Fm_urcenter.u_id = u_id, Fm_urcenter.r_id = r_id
  where Fm_urcenter.c_id = c_id;
end
GO
create or replace procedure Query_Fm_user_ADD(out u_id int, in u_name varchar(255), in u_pass varchar(255), in u_nc varchar(255), in u_mail varchar(255))
begin
  insert into Fm_user(u_name, u_pass, u_nc, u_mail) values(u_name, u_pass, u_nc, u_mail);
  set u_id = last_insert_id();
end
GO
-- removes the user and the user's role links
create or replace procedure Query_Fm_user_Delete(in u_id int)
begin
  delete from Fm_urcenter where Fm_urcenter.u_id = u_id;
  delete from Fm_user where Fm_user.u_id = u_id;
end
GO
create or replace procedure Query_Fm_user_Update(in u_id int, in u_name varchar(255), in u_pass varchar(255), in u_nc varchar(255), in u_mail varchar(255))
begin
  update Fm_user set Fm_user.u_name = u_name, Fm_user.u_pass = u_pass, Fm_user.u_nc = u_nc, Fm_user.u_mail = u_mail
  where Fm_user.u_id = u_id;
end
