-- what a new site needs: groups, roles, admin menu with the founder's powers, member menu with its powers
insert into Fm_group(g_id, g_name) values(1, '管理员组'), (2, '会员组');
insert into Fm_role(r_id, r_name, g_id) values(1, '创始人', 1), (2, '注册会员', 2);
insert into Fm_menu(m_id, m_name, m_url, m_parent) values
(1, '系统管理', '', 0),
(2, '内容管理', '', 0),
(3, '生成管理', '', 0),
(4, '用户管理', '', 0),
(5, '模板管理', '', 0),
(6, '其他管理', '', 0),
(7, '网站设置', '/admin/sys_webset.aspx', 1),
(8, '登录日志', '/admin/sys_login.aspx', 1),
(9, '发布公告', '/admin/sys_affiche_add.aspx', 1),
(10, '公告管理', '/admin/sys_affiche_list.aspx', 1),
(11, '添加栏目', '/admin/art_column_add.aspx', 2),
(12, '栏目管理', '/admin/art_column_list.aspx', 2),
(13, '栏目树', '/admin/art_column_tree.aspx', 2),
(14, '添加文档', '/admin/model_article_add.aspx', 2),
(15, '文档管理', '/admin/model_document.aspx', 2),
(16, '评论管理', '/admin/comment.aspx', 2),
(17, '附件设置', '/admin/art_set.aspx', 2),
(18, '作者来源', '/admin/art_so_au_edit.aspx', 2),
(19, '生成首页', '/admin/htm_index.aspx', 3),
(20, '生成列表', '/admin/htm_list.aspx', 3),
(21, '生成文档', '/admin/htm_article.aspx', 3),
(22, '标签说明', '/admin/htm_tags_intro.aspx', 3),
(23, '用户列表', '/admin/user/sys_user_list.aspx', 4),
(24, '添加用户', '/admin/user/sys_user_add.aspx', 4),
(25, '角色管理', '/admin/user/sys_user_role.aspx', 4),
(26, '权限设置', '/admin/user/sys_role_set.aspx', 4),
(27, '默认模板', '/admin/htm_temp_default.aspx', 5),
(28, '模板列表', '/admin/htm_temp_list.aspx', 5),
(29, '添加链接', '/admin/Link_Add.aspx', 6),
(30, '友情链接', '/admin/Link_List.aspx', 6),
(31, '添加广告', '/admin/ad_add.aspx', 6),
(32, '广告管理', '/admin/ad.aspx', 6),
(33, '广告分类', '/admin/adclass.aspx', 6),
(34, '添加单页', '/admin/single_add.aspx', 6),
(35, '单页管理', '/admin/singlepage.aspx', 6);
insert into Fm_power(m_id, r_id) select m_id, 1 from Fm_menu order by m_id;
insert into Fm_member_menu(mid, mname, murl, parent) values
(1, '个人管理', '', 0),
(2, '信息管理', '', 0),
(3, '我的资料', '/member/memberselect.aspx', 1),
(4, '修改资料', '/member/memberedit.aspx', 1),
(5, '发表文章', '/member/article.aspx', 2),
(6, '我的文章', '/member/articlelist.aspx', 2);
-- role 0 stands for every administrator (member/login.aspx), role 2 for registered members
insert into Fm_member_power(mid, rid) select mid, 0 from Fm_member_menu order by mid;
insert into Fm_member_power(mid, rid) select mid, 2 from Fm_member_menu order by mid;
