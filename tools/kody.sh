#!/usr/bin/env bash
# KODY: build and test, or start the program, on this machine.
#   tools/kody.sh test    builds everything, prepares MariaDB/Xvfb/ODBC and runs the tests
#   tools/kody.sh start   builds, prepares the database and DSN and starts KODY.exe
set -euo pipefail
ROOT=$(cd "$(dirname "$0")/.." && pwd)
RUN=$ROOT/.run
mkdir -p "$RUN"
SOCK=$RUN/mysql.sock
PORT=${KODY_DB_PORT:-3306}
export ODBCINI=$RUN/odbc.ini ODBCSYSINI=/etc

sql() { mariadb --socket="$SOCK" -uroot "$@"; }

start_db() {
  if ! mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1; then
    if [ ! -d "$RUN/mysql/mysql" ]; then
      mariadb-install-db --datadir="$RUN/mysql" --user=root --auth-root-authentication-method=normal \
        --lower-case-table-names=1 >"$RUN/install-db.log" 2>&1
    fi
    mariadbd --datadir="$RUN/mysql" --socket="$SOCK" --port="$PORT" --bind-address=127.0.0.1 --user=root \
      --lower-case-table-names=1 --character-set-server=utf8mb4 --collation-server=utf8mb4_slovak_ci \
      --pid-file="$RUN/mysql.pid" --log-error="$RUN/mysql.err" &
    for _ in $(seq 60); do mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1 && break; sleep 1; done
  fi
  # the program's login (README): code kody, password kody2025
  sql -e "CREATE USER IF NOT EXISTS 'kody'@'localhost' IDENTIFIED BY 'kody2025';
          CREATE USER IF NOT EXISTS 'kody'@'%' IDENTIFIED BY 'kody2025';
          GRANT ALL PRIVILEGES ON *.* TO 'kody'@'localhost' WITH GRANT OPTION;
          GRANT ALL PRIVILEGES ON *.* TO 'kody'@'%' WITH GRANT OPTION;"
  cat >"$ODBCINI" <<INI
[KODY]
Driver=MariaDB Unicode
Server=127.0.0.1
Port=$PORT
CharacterSet=utf8mb4
INI
}

load_db() {   # load_db NAME: an empty database with the schema
  sql -e "DROP DATABASE IF EXISTS $1; CREATE DATABASE $1 CHARACTER SET utf8mb4 COLLATE utf8mb4_slovak_ci;"
  sql "$1" <"$ROOT/002_KODYSQL/schema.sql"
}

start_x() {   # own Xvfb on a free display; "start" keeps a display that is given
  [ "${1:-}" = keep ] && [ -n "${DISPLAY:-}" ] && return
  rm -f "$RUN/xvfb.display"
  Xvfb -displayfd 3 -screen 0 1280x1024x24 3>"$RUN/xvfb.display" >"$RUN/xvfb.log" 2>&1 &
  trap "kill $! 2>/dev/null" EXIT
  for _ in $(seq 60); do [ -s "$RUN/xvfb.display" ] && break; sleep 0.5; done
  [ -s "$RUN/xvfb.display" ] || { cat "$RUN/xvfb.log" >&2; exit 1; }
  export DISPLAY=:$(cat "$RUN/xvfb.display")
}

build() { dotnet build "$ROOT/tests/KODY.Tests.csproj" -nologo -v q -clp:ErrorsOnly; }

case "${1:-}" in
  test)
    build
    start_db; start_x
    load_db kody_test
    RUNNER=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
    set +e
    # one app domain: mono can hang unloading a second one after the tests; the timeout bounds any hang
    timeout -k 10 900 mono "$RUNNER" "$ROOT/bin/KODY.Tests.dll" -noshadow -parallel none -appdomains denied | tee "$RUN/test.log"
    set -e
    summary=$(grep -oE "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" "$RUN/test.log" | tail -1)
    if [ -z "$summary" ]; then echo "0 passed, 1 failed"; exit 1; fi   # the runner ended before its summary
    echo "$summary" | awk -F'[:,] *' '{ printf "%d passed, %d failed\n", $2-$6-$8, $6+$4; exit ($6+$4 > 0) }' ;;
  start)
    build
    start_db; start_x keep
    sql -e "SHOW DATABASES LIKE 'kody'" | grep -q kody || load_db kody
    cd "$ROOT/001_EXE" && mono "$ROOT/bin/KODY.exe" ;;
  *) echo "usage: $0 test|start" >&2; exit 2 ;;
esac
