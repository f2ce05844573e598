#!/bin/bash
# Stand-in for the back end's SQL Server, which can't run here: a private MariaDB server on
# 127.0.0.1 (Debian's mariadb-server), database dbo in sql_mode MSSQL, so that [bracketed] names,
# dbo.Table and the code's filters run as they are. Every start is a fresh copy: the schema
# (schema.sql, one table per table of CDatabaseLantania) and the seed data (seed.sql) are loaded.
# Settings: LANTANIA_DB_DIR (data folder), LANTANIA_DB_PORT (3307). Stop: start.sh stop
set -e
here=$(cd "$(dirname "$0")" && pwd)
dir=${LANTANIA_DB_DIR:-/tmp/lantania-db}
port=${LANTANIA_DB_PORT:-3307}
if [ -f "$dir/mariadb.pid" ]; then
    kill "$(cat "$dir/mariadb.pid")" 2>/dev/null || true
    for i in $(seq 50); do [ -e "$dir/mariadb.sock" ] || break; sleep 0.2; done
fi
[ "$1" = stop ] && exit 0
rm -rf "$dir"; mkdir -p "$dir"
mariadb-install-db --no-defaults --datadir="$dir/data" --user=root --auth-root-authentication-method=normal >"$dir/install.log" 2>&1
mariadbd --no-defaults --datadir="$dir/data" --user=root --bind-address=127.0.0.1 --port="$port" \
    --socket="$dir/mariadb.sock" --pid-file="$dir/mariadb.pid" --sql-mode=MSSQL --skip-log-bin \
    --character-set-server=utf8mb4 --collation-server=utf8mb4_unicode_ci >"$dir/server.log" 2>&1 &
for i in $(seq 100); do mariadb-admin --no-defaults --socket="$dir/mariadb.sock" -uroot ping >/dev/null 2>&1 && break; sleep 0.2; done
sql() { mariadb --no-defaults --socket="$dir/mariadb.sock" -uroot --default-character-set=utf8mb4 "$@"; }
sql -e "CREATE DATABASE dbo; CREATE USER 'lantania'@'127.0.0.1' IDENTIFIED BY 'lantania'; GRANT ALL ON dbo.* TO 'lantania'@'127.0.0.1';"
sql dbo < "$here/schema.sql"
sql dbo < "$here/seed.sql"
echo "MariaDB on 127.0.0.1:$port, database dbo (data in $dir)"
