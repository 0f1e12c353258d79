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

-- issue 3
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
