#!/usr/bin/env bash
# As root: installs Debian's PostgreSQL when it is missing, starts it listening on 127.0.0.1,
# creates the timeseries role and database and applies src/schema.sql. It can run twice.
set -euo pipefail
cd "$(dirname "$0")/.."

if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi

version=$(ls /usr/lib/postgresql | sort -V | tail -n 1)
pg_lsclusters -h | grep -q "^$version main " || pg_createcluster "$version" main
printf "listen_addresses = '127.0.0.1'\nport = 5432\n" > "/etc/postgresql/$version/main/conf.d/timeseries.conf"
pg_ctlcluster "$version" main status >/dev/null 2>&1 && pg_ctlcluster "$version" main restart || pg_ctlcluster "$version" main start

as_postgres() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qAt "$@"; }
[ "$(as_postgres -c "SELECT 1 FROM pg_roles WHERE rolname = 'timeseries'")" = 1 ] \
	|| as_postgres -c "CREATE ROLE timeseries LOGIN PASSWORD 'timeseries'"
[ "$(as_postgres -c "SELECT 1 FROM pg_database WHERE datname = 'timeseries'")" = 1 ] \
	|| as_postgres -c "CREATE DATABASE timeseries OWNER timeseries"

PGPASSWORD=timeseries PGOPTIONS="-c client_min_messages=warning" psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -p 5432 -U timeseries -d timeseries -f src/schema.sql
