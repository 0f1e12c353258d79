#!/bin/sh
# Creates the role and database and loads schema.sql and seed.sql, on the PostgreSQL server at
# 127.0.0.1. Run as root or as the postgres user. A second argument names another database.
set -e
DB=${1:-ris}
cd "$(dirname "$0")"
psql_su() { if [ "$(id -un)" = postgres ]; then psql -v ON_ERROR_STOP=1 -q "$@"; else su postgres -c "psql -v ON_ERROR_STOP=1 -q $*"; fi; }
psql_su -d postgres -c "\"do \\\$\\\$ begin if not exists (select from pg_roles where rolname = 'ris') then create role ris login password 'ris'; end if; end \\\$\\\$;\""
psql_su -d postgres -c "\"drop database if exists $DB\""
psql_su -d postgres -c "\"create database $DB owner ris encoding 'UTF8' template template0\""
psql_su -d postgres -c "\"alter database $DB set search_path = public, pg_catalog\""
PGPASSWORD=ris psql -h 127.0.0.1 -U ris -d "$DB" -v ON_ERROR_STOP=1 -q -f schema.sql -f seed.sql
echo "database $DB ready"
