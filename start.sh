#!/bin/bash
# Builds and starts the site: MariaDB, fastcgi-mono-server4 and nginx on 127.0.0.1.
# Settings (environment): PORT (8080), DB_NAME (valmebex), DB_USER (valmebex), DB_PASSWORD (valmebex).
#   ./start.sh          start (or restart) the site
#   ./start.sh stop     stop fastcgi-mono-server4 and nginx
set -e
cd "$(dirname "$0")"
. ./serve.sh
PORT="${PORT:-8080}"; DB_NAME="${DB_NAME:-valmebex}"; DB_USER="${DB_USER:-valmebex}"; DB_PASSWORD="${DB_PASSWORD:-valmebex}"
RUN="$(pwd)/out/run"
stop_serving "$RUN"
[ "$1" = stop ] && exit 0
install_packages
./build.sh out/site
start_db "$DB_NAME" "$DB_USER" "$DB_PASSWORD"
serve out/site "$PORT" "$RUN"
cat <<MSG
Valmebex is at http://127.0.0.1:$PORT/
First use: open http://127.0.0.1:$PORT/install/Default.aspx (the first request compiles the pages: allow a minute)
and fill in the database server 127.0.0.1, user $DB_USER, password $DB_PASSWORD, database $DB_NAME,
the administrator's name and password, and the site's name and URL. Then sign in at /admin/login.aspx.
MSG
