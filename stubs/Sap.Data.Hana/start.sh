#!/bin/bash
# Starts the HANA stand-in: a PostgreSQL cluster "hana" on this machine's HANA port 30015, with the
# login SYSTEM / Manager1 and the content of hana.sql in its database "hana".
set -e
cd "$(dirname "$0")"
version=$(ls /usr/lib/postgresql | sort -n | tail -1)
pg_lsclusters -h | grep -q "^$version hana " || pg_createcluster "$version" hana -p 30015 >/dev/null
pg_ctlcluster "$version" hana start >/dev/null 2>&1 || pg_ctlcluster "$version" hana status >/dev/null
psql_() { su postgres -c "psql -q -p 30015 $*"; }
psql_ "-tAc \"SELECT 1 FROM pg_roles WHERE rolname='SYSTEM'\"" | grep -q 1 || psql_ "-c \"CREATE ROLE \\\"SYSTEM\\\" LOGIN PASSWORD 'Manager1'\""
psql_ "-tAc \"SELECT 1 FROM pg_database WHERE datname='hana'\"" | grep -q 1 || psql_ "-c \"CREATE DATABASE hana OWNER \\\"SYSTEM\\\"\""
PGPASSWORD=Manager1 psql -q -h 127.0.0.1 -p 30015 -U SYSTEM -d hana -f hana.sql
