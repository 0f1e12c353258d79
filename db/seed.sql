-- The plainest data that a start needs.
insert into t_bse_hospital (hospitalid_chr, hospital_name_chr) values ('0001', '示范医院');

insert into t_bse_employee (empid_chr, empno_chr, lastname_vchr, hospitalid_chr) values ('1001', '0001', '张医生', '0001');

insert into t_bse_deptdesc (deptid_chr, deptname_vchr, attributeid_int, hospitalid_chr) values
    ('2001', '超声科', 1, '0001'),
    ('2002', '乳腺科', 2, '0001');
insert into t_bse_deptemp (empid_chr, deptid_chr, default_int) values ('1001', '2001', 1), ('1001', '2002', 0);

insert into t_sys_role (roleid_chr, name_vchr) values ('3001', 'B超医生'), ('3002', '乳腺AI标注'), ('3003', '乳腺AI审核');
insert into t_sys_emprole (empid_chr, roleid_chr) values ('1001', '3001'), ('1001', '3002'), ('1001', '3003');

insert into t_bse_ris_checktype (typeid_chr, attach_vchr, typename_vchr, hospitalid_chr) values ('01', 'US', '超声', '0001');
insert into t_bse_ris_checkpart (partid_chr, assistcode_chr, partname_vchr, typeid_chr, pycode_vchr, wbcode_vchr, biradsstatus_int, hospitalid_chr) values
    ('0101', 'RX', '乳腺', '01', 'RX', 'EE', 1, '0001'),
    ('0102', 'JZX', '甲状腺', '01', 'JZX', 'GUI', 0, '0001'),
    ('0103', 'FB', '腹部', '01', 'FB', 'EU', 0, '0001'),
    ('0104', 'XZ', '心脏', '01', 'XZ', 'NE', 0, '0001');

insert into t_bse_bi_rads (hospitalid_chr, index_int, level_vchr) values
    ('0001', 0, '0'), ('0001', 1, '1'), ('0001', 2, '2'), ('0001', 3, '3'),
    ('0001', 4, '4a'), ('0001', 5, '4b'), ('0001', 6, '4c'), ('0001', 7, '5'), ('0001', 8, '6');

-- Lesion classes a doctor may choose, and one AI capture device.
insert into t_bse_lesioncategory (hospitalid_chr, index_int, name_vchr) values
    ('0001', 0, '恶性肿块'), ('0001', 1, '肿块'), ('0001', 2, '囊肿'), ('0001', 3, '增生'), ('0001', 4, '淋巴结'),
    ('0001', 5, '其他真阳性'), ('0001', 6, '健康'), ('0001', 7, '结节'), ('0001', 8, '纤维腺瘤'), ('0001', 9, '导管扩张'),
    ('0001', 10, '其他假阳性');
insert into t_ris_aiequipment (hospitalid_chr, deviceid_int, eqname_vchr, displayname_vchr, imagelevel_int, validrect_vchr, phylocation_vchr, pixcel2mm_flt) values
    ('0001', 1, 'USB超声探头', 'USB超声探头', 1, '0 0 640 480', '超声诊室', 20);

-- Department codes, a second doctor (0301) and the capture-device list.
update t_bse_deptdesc set code_vchr = 'CSK' where deptid_chr = '2001';
update t_bse_deptdesc set code_vchr = 'RXK' where deptid_chr = '2002';
insert into t_bse_employee (empid_chr, empno_chr, lastname_vchr, hospitalid_chr) values ('1301', '0301', '李医生', '0001');
insert into t_bse_deptemp (empid_chr, deptid_chr, default_int) values ('1301', '2002', 1);
insert into t_bse_ris_videocard (index_int, name_vchr) values
    (0, 'Capture Card'), (1, '手持探头[专用]'), (2, '手持探头[通用]'), (3, 'USB Convex Probe');

-- Parameters and settings the workstation's start reads where its code has no default for a
-- missing value: AI05 (track display), 6048 (leave full screen after analysis), 9997 (hours an
-- author may edit a committed report), 8015/8018 (extra panel, report style), 8020 (hours the
-- modify role may edit).
insert into t_sys_parameter (hospitalid_chr, paramcode_chr, paramvalue_vchr) values
    ('0001', 'AI05', '1'), ('0001', '6048', '0'), ('0001', '9997', '72');
insert into t_sys_setting (hospitalid_chr, setid_chr, setvalue_vchr) values
    ('0001', '8015', '0'), ('0001', '8018', '0'), ('0001', '8020', '48');
-- AI42 'MT': the probe models run through the AI image box (OpenVINO without a GPU); AI17 '1': the
-- expert BI-RADS grade is kept and shown again; AI22 '1': 发送到报告 fills the report panels.
insert into t_sys_parameter (hospitalid_chr, paramcode_chr, paramvalue_vchr) values
    ('0001', 'AI42', 'MT'), ('0001', 'AI17', '1'), ('0001', 'AI22', '1');
-- Employee 0001 sees a shown report's card, phone and ID boxes (AI超级浏览权限); 0301, a B超医生
-- without it, sees blank boxes there.
insert into t_sys_role (roleid_chr, name_vchr) values ('3004', 'AI超级浏览权限');
insert into t_sys_emprole (empid_chr, roleid_chr) values ('1001', '3004'), ('1301', '3001');
-- A patient with a card, and a waiting request of hers.
insert into t_bse_patient (patientid_chr, name_vchr, sex_chr, birth_dat, idcard_chr, mobile_vchr, hospitalid_chr) values
    ('P0001', '王女士', '女', '1980-05-01', '440101198005010026', '13700000001', '0001');
insert into t_bse_patientcard (patientcardid_chr, patientid_chr, hospitalid_chr) values ('0000900001', 'P0001', '0001');
insert into ar_common_apply (applyid, hospitalid_chr, typeid_chr, cardno, name_vchr, sex_vchr, age_vchr, tel_vchr, address_vchr, diagnosepart_vchr, sysfrom_int) values
    ('A0001', '0001', '01', '0000900001', '王女士', '女', '46岁', '13700000001', '广州市', '乳腺', 1);
insert into t_ris_templateset (set_id, hospitalid_chr, set_name, keyword) values ('T001', '0001', '乳腺未见异常', '乳腺>>正常');
insert into t_ris_templatesetitem (set_id, controlid_vchr, content_vchr) values
    ('T001', 'm_txtPatholoySaw', '双侧乳腺腺体层结构清晰，未见明显占位。'),
    ('T001', 'm_txtPatholoyDiagnoses', '双侧乳腺未见明显异常。');
