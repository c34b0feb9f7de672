#!/usr/bin/env bash
# Builds, tests and starts the parts database client: ./epdb.sh build | db | test | start
set -e
cd "$(dirname "$0")"
DBDIR=${EPDB_DBDIR:-/tmp/epdb-mariadb}
OUT=src/bin/Debug/net48
export MONO_IOMAP=all
sql() { mariadb --socket="$DBDIR/sock" -uroot "$@"; }

build() { dotnet build EPDB.slnx -nologo -v q; }

# A private MariaDB on 127.0.0.1:3307, loaded anew with db/schema.sql and db/sample.sql.
db() {
  if ! mariadb-admin --socket="$DBDIR/sock" -uroot ping >/dev/null 2>&1; then
    if [ ! -d "$DBDIR/data/mysql" ]; then
      mkdir -p "$DBDIR/data"
      mariadb-install-db --user=root --datadir="$DBDIR/data" --auth-root-authentication-method=socket >"$DBDIR/install.log" 2>&1
    fi
    mariadbd --user=root --datadir="$DBDIR/data" --socket="$DBDIR/sock" --port=3307 \
      --bind-address=127.0.0.1 --pid-file="$DBDIR/pid" >"$DBDIR/server.log" 2>&1 &
    for _ in $(seq 60); do mariadb-admin --socket="$DBDIR/sock" -uroot ping >/dev/null 2>&1 && break; sleep 0.5; done
  fi
  sql -e "DROP DATABASE IF EXISTS epdb; CREATE DATABASE epdb CHARACTER SET utf8mb4;
    CREATE USER IF NOT EXISTS 'epdb'@'127.0.0.1' IDENTIFIED BY 'epdb';
    GRANT ALL ON epdb.* TO 'epdb'@'127.0.0.1';"
  sql epdb < db/schema.sql
  sql epdb < db/sample.sql
}

test() {
  build
  db
  local runner
  runner=$(ls -d ~/.nuget/packages/nunit.consolerunner/*/tools/nunit3-console.exe | tail -1)
  (cd tests/bin/Debug/net48 && xvfb-run -a -s "-screen 0 1600x1200x24" mono "$runner" EPDB.Tests.dll --noresult)
}

start() {
  build
  db
  cd "$OUT" && exec xvfb-run -a -s "-screen 0 1600x1200x24" mono EPDB.exe
}

"${1:-start}"
