#!/bin/bash
# Installs what the knowledge base needs (run as root), starts PostgreSQL and creates its
# database: role kb, database knowledgebase, the Articles table from the library's schema.
set -e
cd "$(dirname "$0")"
apt-get update -q
DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete nginx-light mono-fastcgi-server4
command -v pg_ctlcluster >/dev/null || DEBIAN_FRONTEND=noninteractive apt-get install -y -q postgresql
pg_ctlcluster "$(ls /etc/postgresql | sort -V | tail -1)" main start 2>/dev/null || true
psql_as_postgres() { su postgres -c "psql -v ON_ERROR_STOP=1 -q $*"; }
psql_as_postgres "-tc \"SELECT 1 FROM pg_roles WHERE rolname = 'kb'\"" | grep -q 1 ||
    psql_as_postgres "-c \"CREATE ROLE kb LOGIN PASSWORD 'kb'\""
psql_as_postgres "-tc \"SELECT 1 FROM pg_database WHERE datname = 'knowledgebase'\"" | grep -q 1 ||
    psql_as_postgres "-c \"CREATE DATABASE knowledgebase OWNER kb\""
PGPASSWORD=kb psql -h 127.0.0.1 -U kb -d knowledgebase -v ON_ERROR_STOP=1 -q -f KnowledgeBase.BL/sql/Articles.sql
