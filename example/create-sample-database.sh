#!/usr/bin/env bash
# Starts PostgreSQL and creates the sample database (role and password "guidance") from
# sample-database.sql. Run as root.
set -euo pipefail
export PGOPTIONS="-c client_min_messages=warning"
pg_ctlcluster 15 main start >/dev/null 2>&1 || pg_ctlcluster 15 main status >/dev/null
su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
DROP DATABASE IF EXISTS guidance_sample;
DROP ROLE IF EXISTS guidance;
CREATE ROLE guidance LOGIN PASSWORD 'guidance';
CREATE DATABASE guidance_sample OWNER guidance;
SQL
PGPASSWORD=guidance psql -q -v ON_ERROR_STOP=1 -h localhost -U guidance -d guidance_sample \
    -f "$(dirname "$0")/sample-database.sql"
