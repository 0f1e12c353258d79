-- Schema of the ultrasound workstation's database (PostgreSQL).
-- The SQL of the first commit is Oracle-flavoured: the functions and views at the top supply
-- what it needs; the database's search_path is public, pg_catalog so that they come first.

create or replace function public.to_date(text, text) returns timestamp
    language sql immutable as $$ select to_timestamp($1, replace(replace($2, 'hh24', 'HH24'), 'mi', 'MI'))::timestamp $$;
create or replace function public.to_char(timestamp, text) returns text
    language sql immutable as $$ select pg_catalog.to_char($1, replace(replace($2, 'hh24', 'HH24'), 'mi', 'MI')) $$;
create or replace function public.sysdate() returns timestamp
    language sql stable as $$ select localtimestamp(0)::timestamp $$;
create or replace function public.nvl(anyelement, anyelement) returns anyelement
    language sql immutable as $$ select coalesce($1, $2) $$;
create or replace view dual as select 'X'::varchar as dummy;

-- Hospitals, employees, departments and roles of the sign-in.
create table t_bse_hospital (
    hospitalid_chr      varchar(20) primary key,
    hospital_name_chr   varchar(100) not null,
    hospital_enm_int    integer not null default 0,      -- enmHospital
    derive_version_vchr varchar(200) not null default '' -- enmDeriveVersion names, joined with ','
);

create table t_bse_employee (
    empid_chr       varchar(20) primary key,
    empno_chr       varchar(20) not null,
    lastname_vchr   varchar(50) not null,
    hospitalid_chr  varchar(20) not null references t_bse_hospital,
    admin_int       integer not null default 0,
    status_int      integer not null default 1
);

create table t_bse_deptdesc (
    deptid_chr      varchar(20) primary key,
    deptname_vchr   varchar(50) not null,
    attributeid_int integer not null default 1,          -- 1 out-patient, 2 in-patient, 3 lab
    hospitalid_chr  varchar(20) not null references t_bse_hospital
);

create table t_bse_deptemp (
    empid_chr       varchar(20) not null references t_bse_employee,
    deptid_chr      varchar(20) not null references t_bse_deptdesc,
    default_int     integer not null default 0,
    primary key (empid_chr, deptid_chr)
);

create table t_sys_role (
    roleid_chr      varchar(20) primary key,
    name_vchr       varchar(50) not null
);

create table t_sys_emprole (
    empid_chr       varchar(20) not null references t_bse_employee,
    roleid_chr      varchar(20) not null references t_sys_role,
    primary key (empid_chr, roleid_chr)
);

-- System parameters and settings (clsGlobalParameterSettingTool).
create table t_sys_parameter (
    hospitalid_chr  varchar(20) not null,
    paramcode_chr   varchar(20) not null,
    paramvalue_vchr varchar(500),
    primary key (hospitalid_chr, paramcode_chr)
);

create table t_sys_setting (
    hospitalid_chr  varchar(20) not null,
    setid_chr       varchar(20) not null,
    setvalue_vchr   varchar(500),
    primary key (hospitalid_chr, setid_chr)
);

-- Check types ("US" = ultrasound) and check parts, with their BI-RADS grading flag.
create table t_bse_ris_checktype (
    typeid_chr      varchar(20) primary key,
    attach_vchr     varchar(20) not null,
    typename_vchr   varchar(50) not null,
    hospitalid_chr  varchar(20) not null references t_bse_hospital
);

create table t_bse_ris_checkpart (
    partid_chr       varchar(20) primary key,
    assistcode_chr   varchar(20),
    partname_vchr    varchar(50) not null,
    typeid_chr       varchar(20) not null references t_bse_ris_checktype,
    pycode_vchr      varchar(20),
    wbcode_vchr      varchar(20),
    biradsstatus_int integer not null default 0,         -- 1 counts towards BI-RADS grading
    hospitalid_chr   varchar(20) not null references t_bse_hospital
);

-- BI-RADS grades; index 0 is the benign grade.
create table t_bse_bi_rads (
    hospitalid_chr  varchar(20) not null references t_bse_hospital,
    index_int       integer not null,
    level_vchr      varchar(50) not null,
    primary key (hospitalid_chr, index_int)
);

-- Patients and their patient cards (outpatient quick registration).
create sequence seq_patientid;
create sequence seq_patientcard;

create table t_bse_patient (
    patientid_chr   varchar(20) primary key,
    name_vchr       varchar(50) not null,
    sex_chr         varchar(10),
    birth_dat       timestamp,
    idcard_chr      varchar(20),
    mobile_vchr     varchar(20),
    firstdate_dat   timestamp not null default localtimestamp,
    creatorid_chr   varchar(20),
    hospitalid_chr  varchar(20) not null references t_bse_hospital
);

create table t_bse_patientcard (
    patientcardid_chr varchar(20) primary key,
    patientid_chr     varchar(20) not null references t_bse_patient,
    status_int        integer not null default 1,      -- 1 in use
    issue_date        timestamp not null default localtimestamp,
    hospitalid_chr    varchar(20) not null references t_bse_hospital
);

-- Report templates of a form (clsTemplateClient): the text of each template box.
create table t_ris_template (
    templateid_int    serial primary key,
    formid_vchr       varchar(100) not null,
    templatename_vchr varchar(100) not null,
    empid_chr         varchar(20),
    deptid_chr        varchar(20),
    hospitalid_chr    varchar(20) not null references t_bse_hospital
);

create table t_ris_templatedetail (
    templateid_int  integer not null references t_ris_template,
    controlid_vchr  varchar(100) not null,
    content_vchr    text
);

-- A doctor's common values (frmCommonTemplate_AI).
create table t_ris_commonvalue (
    valueid_int     serial primary key,
    empid_chr       varchar(20) not null,
    content_vchr    varchar(500) not null,
    hospitalid_chr  varchar(20) not null references t_bse_hospital
);
-- Report images, lesions, BI-RADS, probe positions, report videos, report
-- status, templates, AI devices and prepaid credits (Ris.Base.Utility_AI.Svc).
create table t_ris_reportimage (
    imageid_int      serial primary key,
    hospitalid_chr   varchar(20) not null,
    reportid_vchr    varchar(50) not null,
    imageuid_vchr    varchar(200) not null,
    modality_chr     varchar(20),
    filename_vchr    varchar(500),
    capturetype_int  integer not null default 0,
    imagetype_int    integer not null default 0,
    pcserialid_vchr  varchar(200),
    imagegroup_vchr  varchar(200),                       -- the capture's sign (m_strDateUTC), or the image UID it belongs to
    airesult_vchr    varchar(4000),                      -- BUAnalysisResult: "x y w h" of the crop, then ";type x y w h" a lesion
    similar_int      integer not null default 0,         -- ImageSimilarity of the analysis
    positive_int     integer,                            -- 0 unconfirmed, 1 positive, 2 false positive
    validinvalid_int integer not null default 1,         -- 2 invalid
    createdate_dat   timestamp not null default localtimestamp
);

-- Images chosen for the printed report, in print order; status_int 0 = taken off the report.
create table t_ris_printimage (
    seqid_int        serial primary key,
    hospitalid_chr   varchar(20) not null,
    reportid_vchr    varchar(50) not null,
    imageuid_vchr    varchar(200),
    modality_chr     varchar(20),
    filename_vchr    varchar(500),
    capturetype_int  integer not null default 0,
    imagetype_int    integer not null default 0,
    imagegroup_vchr  varchar(200),
    positive_int     integer,
    num_int          integer not null default 0,
    status_int       integer not null default 1,
    empno_chr        varchar(20),
    createdate_dat   timestamp not null default localtimestamp
);

-- Lesion rectangles of one image ("CLS_xx x y w h;..."), with their edits and the lesions one by one.
create table t_ris_imagelesion (
    fileid_int       serial primary key,
    hospitalid_chr   varchar(20) not null,
    reportid_vchr    varchar(50) not null,
    filename_vchr    varchar(500) not null,              -- from "DcmImageArchive" on
    rectcount_int    integer not null default 0,
    validrect_vchr   varchar(200),
    lesionsrect_vchr varchar(4000),
    age_vchr         varchar(20),
    checkdate_vchr   varchar(50),
    createdate_dat   timestamp not null default localtimestamp
);

create table t_ris_imagelesion_his (
    fileid_int       integer not null,
    lesionsrect_vchr varchar(4000),
    empid_chr        varchar(20),
    modifydate_dat   timestamp not null default localtimestamp
);

create table t_ris_lesiondetail (
    lesionid_int     serial primary key,
    fileid_int       integer not null,
    hospitalid_chr   varchar(20) not null,
    reportid_vchr    varchar(50) not null,
    lesiontype_int   integer not null default 0,         -- enumLesionType
    left_int         integer not null,
    top_int          integer not null,
    right_int        integer not null,
    bottom_int       integer not null,
    checkdate_vchr   varchar(50)
);

create table t_ris_lesiondetail_his (
    lesionid_int     integer not null,
    lesiontype_int   integer not null,
    empid_chr        varchar(20),
    modifydate_dat   timestamp not null default localtimestamp
);

-- Names of the lesion classes a doctor may give a lesion.
create table t_bse_lesioncategory (
    hospitalid_chr   varchar(20) not null,
    index_int        integer not null,
    name_vchr        varchar(50) not null,
    primary key (hospitalid_chr, index_int)
);

-- AI analysis text of an image, and each start and stop of an analysis.
create table t_ris_imageaiinfo (
    hospitalid_chr   varchar(20) not null,
    reportid_vchr    varchar(50),
    filename_vchr    varchar(500) not null,
    aiinfo_vchr      text,
    createdate_dat   timestamp not null default localtimestamp
);

create table t_ris_analysisstatus (
    hospitalid_chr   varchar(20) not null,
    reportid_vchr    varchar(50) not null,
    remark_vchr      varchar(200),
    type_int         integer not null,
    createdate_dat   timestamp not null default localtimestamp
);

-- AI settings of a hospital: valid region on or off, checkbox states, the selected device.
create table t_ris_aiparam (
    hospitalid_chr   varchar(20) primary key,
    enable_int       integer not null default 0,
    validrect_vchr   varchar(200) not null default '',
    coi_vchr         varchar(200) not null default '',
    filter_vchr      varchar(200) not null default '',
    selecteddevice_int integer not null default 0
);

-- AI capture devices with their valid region and pixels per millimetre.
create table t_ris_aiequipment (
    hospitalid_chr   varchar(20) not null,
    deviceid_int     integer not null,
    eqname_vchr      varchar(100) not null,
    displayname_vchr varchar(100),
    imagelevel_int   integer not null default 0,
    validrect_vchr   varchar(200) not null default '',
    phylocation_vchr varchar(100),
    pixcel2mm_flt    real not null default 20,
    used_int         integer not null default 1,
    primary key (hospitalid_chr, deviceid_int)
);

-- BI-RADS of a report: manual (doctor) and automatic (AI) grades, with their history (type_int 0 manual, 1 automatic).
create table t_ris_reportbirads (
    hospitalid_chr   varchar(20) not null,
    reportid_vchr    varchar(50) not null,
    manualleft_int   integer,
    manualright_int  integer,
    manualempno_chr  varchar(20),
    autoleft_int     integer,
    autoright_int    integer,
    empid_chr        varchar(20),
    age_vchr         varchar(20),
    checkdate_vchr   varchar(50),
    modifydate_dat   timestamp not null default localtimestamp,
    primary key (hospitalid_chr, reportid_vchr)
);

create table t_ris_biradshis (
    hospitalid_chr   varchar(20) not null,
    reportid_vchr    varchar(50) not null,
    otherid_vchr     varchar(50),
    patientid_vchr   varchar(50),
    patientname_vchr varchar(50),
    lorr_chr         varchar(1) not null,
    birads_int       integer not null,
    opempname_vchr   varchar(50),
    opempno_chr      varchar(20),
    type_int         integer not null default 0,
    opdate_dat       timestamp not null default localtimestamp
);

-- Where the tracking camera saw the probe for an image.
create table t_ris_probesituation (
    hospitalid_chr   varchar(20) not null,
    reportid_vchr    varchar(50) not null,
    imageuid_vchr    varchar(200) not null,
    x_int            integer not null,
    y_int            integer not null,
    mirror_int       integer not null default 0,
    empno_chr        varchar(20),
    empname_vchr     varchar(50),
    primary key (hospitalid_chr, reportid_vchr, imageuid_vchr)
);

-- Videos recorded for a report; status_int -1 failed, 0 recording, 1 saved, 2 uploaded.
create table t_ris_reportvideo (
    hospitalid_chr   varchar(20) not null,
    reportid_vchr    varchar(50) not null,
    patientid_vchr   varchar(50),
    patientcardid_vchr varchar(50),
    videouid_vchr    varchar(200) not null,
    filename_vchr    varchar(500),
    pcmac_vchr       varchar(200),
    status_int       integer not null default 0,
    createdate_dat   timestamp not null default localtimestamp,
    primary key (hospitalid_chr, reportid_vchr, videouid_vchr)
);

-- Audit and print status of an AI report, when it was built, first viewed and last audited.
create table t_ris_aireportstatus (
    hospitalid_chr   varchar(20) not null,
    reportid_vchr    varchar(50) not null,
    patientid_vchr   varchar(50),
    auditstatus_int  integer not null default 0,         -- 1 newly audited, 2 audited again after an edit
    printstatus_int  integer not null default 0,
    auditdate_dat    timestamp,
    builddate_dat    timestamp,
    viewdate_dat     timestamp,
    primary key (hospitalid_chr, reportid_vchr)
);

-- Forms and controls registered as report templates.
create table t_ris_templateform (
    formid_vchr      varchar(100) primary key,
    formdesc_vchr    varchar(200),
    order_int        serial
);

create table t_ris_templatecontrol (
    formid_vchr      varchar(100) not null,
    controlid_vchr   varchar(100) not null,
    controldesc_vchr varchar(200),
    primary key (formid_vchr, controlid_vchr)
);

-- Prepaid analysis credits of a hospital: each top-up is a row, each saved report takes one credit.
create table t_ris_prerecharge (
    recordid_int     serial primary key,
    hospitalid_chr   varchar(20) not null,
    times_int        integer not null,
    remindtips_vchr  varchar(200),
    createdate_dat   timestamp not null default localtimestamp
);

create table t_ris_prerecharge_used (
    hospitalid_chr   varchar(20) not null,
    useddate_dat     timestamp not null default localtimestamp
);

-- Each doctor's workstation defaults (B超工作站用户默认设置); the workstation reads them at start.
-- defaultpart_vchr: check part IDs joined with "*"; defaultsex_vchr: the index of 男/女/未知.
create table t_ris_workstationdefault (
    hospitalid_chr     varchar(20) not null references t_bse_hospital,
    empid_chr          varchar(20) not null references t_bse_employee,
    deptid_vchr        varchar(20),
    deptname_vchr      varchar(50),
    defaultpart_vchr   varchar(500),
    defaultsex_vchr    varchar(10),
    videocardindex_int integer not null default 0,
    videocardname_vchr varchar(50),
    modifydate_dat     timestamp not null default localtimestamp(0),
    primary key (hospitalid_chr, empid_chr)
);

-- Capture modes, index_int in the order of the workstation's list.
create table t_bse_ris_videocard (
    index_int          integer primary key,
    name_vchr          varchar(50) not null
);

alter table t_bse_deptdesc add column code_vchr varchar(20);

-- Examination requests (申请单); status_int 0 waiting, 1 registered, 2 returned; sysfrom_int
-- 1 out-patient, 2 in-patient, 3 health check.
create table ar_common_apply (
    applyid            varchar(30) primary key,
    hospitalid_chr     varchar(20) not null references t_bse_hospital,
    typeid_chr         varchar(20) not null,
    cardno             varchar(20),
    name_vchr          varchar(50),
    sex_vchr           varchar(10),
    age_vchr           varchar(20),
    bihno_vchr         varchar(20),
    tel_vchr           varchar(20),
    address_vchr       varchar(200),
    diagnosepart_vchr  varchar(200),
    pepatientid_vchr   varchar(20),
    sysfrom_int        integer not null default 1,
    status_int         integer not null default 0,
    applydate_dat      timestamp not null default localtimestamp(0)
);

-- Ultrasound reports: status_int 0 registered, 1 committed, 2 audited.
create sequence seq_ris_usreport;
create table t_ris_usreport (
    reportid_chr            varchar(30) primary key,
    hospitalid_chr          varchar(20) not null references t_bse_hospital,
    otherid_vchr            varchar(30) not null,             -- ultrasound ID (超声号)
    status_int              integer not null default 0,
    patientid_chr           varchar(20),
    patientcardid_chr       varchar(20),
    inpatientid_chr         varchar(20),
    patientname_vchr        varchar(50),
    sex_vchr                varchar(10),
    age_vchr                varchar(20),
    birth_dat               timestamp,
    idcard_chr              varchar(20),
    telephone_vchr          varchar(20),
    address_vchr            varchar(200),
    bedno_vchr              varchar(20),
    inhospitalnumber_vchr   varchar(20),
    deptid_chr              varchar(20),
    depname_vchr            varchar(50),
    area_vchr               varchar(50),
    sourcetype_vchr         varchar(20),
    applyid_vchr            varchar(30),
    applypurpose_vchr       varchar(200),
    applydoctor_vchr        varchar(50),
    applydoctorid_chr       varchar(20),
    reportdoctor_vchr       varchar(50),
    reportdoctorid_chr      varchar(20),
    checkpart_vchr          varchar(200),
    checkroom_vchr          varchar(50),
    chargedetail_vchr       varchar(200),
    clinicaldiano_vchr      varchar(500),
    previoushistory_vchr    varchar(500),
    operationfindings_vchr  varchar(500),
    ultrasoundfindings_vchr text,
    ultrasoundprompts_vchr  text,
    remark_vchr             varchar(500),
    heartnumber_int         integer,
    heartsetting_int        integer,
    positivenumber_int      integer,
    execdeptid_chr          varchar(20),
    applydate_dat           timestamp,
    checkdate_dat           timestamp,
    reportdate_dat          timestamp,
    auditempno_chr          varchar(20),
    auditempname_chr        varchar(50),
    retrialreason_vchr      varchar(500)
);

-- The form records behind a report (the first commit's SQL reads these): the report's
-- submission, and its ultrasound ID as the content of m_txtBultraSoundID.
create table ar_apply_report (
    recordid           varchar(30) primary key,
    formclsname        varchar(100),
    patientid          varchar(20),
    ceateddate         timestamp not null default localtimestamp(0),
    submitdate         timestamp,
    sendstatus         integer not null default 0
);

create table ar_content (
    recordid           varchar(30) not null,
    controlid          varchar(50) not null,
    ctl_content        varchar(500),
    ctl_content_xml    text,
    primary key (recordid, controlid)
);

-- Report templates: sets (an employee's, a department's, or everyone's when both are empty)
-- and the text each puts into a report box.
create table t_ris_templateset (
    set_id             varchar(20) primary key,
    hospitalid_chr     varchar(20) not null references t_bse_hospital,
    set_name           varchar(100) not null,
    keyword            varchar(200),
    empid_chr          varchar(20),
    deptid_chr         varchar(20)
);

create table t_ris_templatesetitem (
    set_id             varchar(20) not null references t_ris_templateset,
    controlid_vchr     varchar(50) not null,
    content_vchr       text,
    primary key (set_id, controlid_vchr)
);

-- Who analysed or operated on a report, from which machine.
create table t_ris_operationrecord (
    hospitalid_chr     varchar(20) not null,
    reportid_chr       varchar(30) not null,
    empno_chr          varchar(20),
    empname_vchr       varchar(50),
    motherboardid_vchr varchar(100),
    pcname_vchr        varchar(100),
    equipment_vchr     varchar(100),
    recorddate_dat     timestamp not null default localtimestamp(0)
);

-- Where each report image stands on the file server (the upload loop reads and sets it).
alter table t_ris_reportimage add column fileserverrelativepath_vchr varchar(500);
alter table t_ris_reportimage add column uploadstatus_int integer not null default 0;
