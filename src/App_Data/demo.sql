CREATE TABLE ZUMUTBLM (UID_CODE TEXT PRIMARY KEY, LNK_UID_CODE TEXT, LABEL_ID TEXT, ICON_NAME TEXT, VURL_CODE TEXT, VOPT_CODE TEXT, ACTIVE_BIT INTEGER, ORDINAL INTEGER);
INSERT INTO ZUMUTBLM VALUES
('SYS', 'root', 'lbl_System', '', '', '', 1, 2),
('OFF', 'root', 'lbl_Office', 'app.png', '', '', 1, 1),
('OLD', 'root', 'lbl_Old', '', '', '', 0, 3),
('SYS_USR', 'SYS', 'lbl_Users', '', '', '', 1, 1),
('USR_ADM', 'SYS_USR', 'lbl_Admins', '', '', '', 1, 1),
('ADM_ADD', 'USR_ADM', 'lbl_AddUser', 'app.png', 'UPl/user.ashx', 'm=add', 1, 1),
('ADM_LST', 'USR_ADM', 'lbl_UserList', '', '', 'm=list', 1, 2),
('SYS_CFG', 'SYS', 'lbl_Config', '', '', '', 1, 2),
('CFG_SET', 'SYS_CFG', 'lbl_Settings', 'app.png', 'UPl/set.ashx', 'm=edit', 1, 1),
('OFF_MAIL', 'OFF', 'lbl_Mail', 'app.png', 'UPl/mail.ashx', 'm=inbox', 1, 1),
('OFF_CAL', 'OFF', 'lbl_Calendar', '', '', 'm=month', 1, 2);
CREATE TABLE ZULBTBLM (LABEL_ID TEXT, LANG_CODE TEXT, CAPTION TEXT, PRIMARY KEY (LABEL_ID, LANG_CODE));
INSERT INTO ZULBTBLM VALUES
('lbl_ZZCORP_TITLE', 'e', 'Demo Desktop'), ('lbl_ZZCORP_TITLE', 's', '演示桌面'),
('lbl_System', 'e', 'System'), ('lbl_System', 's', '系统'),
('lbl_Office', 'e', 'Office'), ('lbl_Users', 'e', 'Users'), ('lbl_Admins', 'e', 'Admins'),
('lbl_AddUser', 'e', 'Add user'), ('lbl_UserList', 'e', 'User list'), ('lbl_Config', 'e', 'Config'),
('lbl_Settings', 'e', 'Settings'), ('lbl_Mail', 'e', 'Mail'),
('lbl_All', 'e', 'All'), ('lbl_AddNew_App', 'e', 'Add new app'), ('lbl_Logout', 'e', 'Logout');
CREATE TABLE ZUSTTBLM (SETTING_ID TEXT PRIMARY KEY, SETTING_VALUE TEXT);
INSERT INTO ZUSTTBLM VALUES ('ZZNavigator_Mode', 'T');
CREATE TABLE ZUDPTBLM (UID_CODE TEXT, ZZLOGON_SSD TEXT, RIGHT_CODE TEXT);
INSERT INTO ZUDPTBLM VALUES ('ADM_ADD', 'S1', 'ACCESS'), ('OFF_MAIL', 'S1', 'ACCESS');
