#!/bin/bash
# Runs the tests: builds a copy of the tree, serves a fresh build output on its own port with an empty
# MariaDB test database, runs `dotnet test` on tests/, and stops what it started.
# Settings: TEST_NAME (ci), TEST_PORT (8180), KEEP=1 leaves the server running; `./test.sh stop` stops it.
# Arguments are passed to dotnet test (e.g. --filter AdminSettingsTests).
set -e
cd "$(dirname "$0")"
. ./serve.sh
NAME="${TEST_NAME:-ci}"; PORT="${TEST_PORT:-8180}"; OUT="/tmp/valmebex-$NAME"; RUN="$OUT/run"
stop_serving "$RUN"
[ "$1" = stop ] && exit 0
install_packages
rm -rf "$OUT"; mkdir -p "$OUT/src"
tar --exclude=./out --exclude='*/obj' --exclude='*/bin' --exclude=./.git -cf - . | tar -xf - -C "$OUT/src"
"$OUT/src/build.sh" "$OUT/site"
# the captcha fixture goes into the served output only
mkdir -p "$OUT/site/testkit" && cp tests/testkit/code.aspx "$OUT/site/testkit/"
start_db "vtest_$NAME" vtest vtest
# an empty database each run (start_db first: the drop needs the server up)
mysql -e "drop database \`vtest_$NAME\`; create database \`vtest_$NAME\` character set utf8mb4"
serve "$OUT/site" "$PORT" "$RUN"
[ "$KEEP" = 1 ] || trap 'stop_serving "$RUN"' EXIT
export VALMEBEX_URL="http://127.0.0.1:$PORT" VALMEBEX_ROOT="$OUT/site" VALMEBEX_DB_NAME="vtest_$NAME"
set -o pipefail
dotnet test "$OUT/src/tests" --logger "console;verbosity=normal" "$@" | tee "$OUT/test.log"
# the plain closing line: N passed, N failed
echo "$(grep -c '^\s*Passed ' "$OUT/test.log") passed, $(grep -c '^\s*Failed ' "$OUT/test.log") failed"
