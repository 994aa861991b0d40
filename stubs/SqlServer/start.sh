#!/usr/bin/env bash
# Stands in for SQL Server: creates and starts a private PostgreSQL cluster on 127.0.0.1 and the
# TDS stand-in (this folder) in front of it, then creates the database VELRIVIK if missing.
# Idempotent: whatever already runs is left running. `start.sh stop` stops both.
set -e
export EVLAZA_PG_PORT=${EVLAZA_PG_PORT:-55432} EVLAZA_PG_DIR=${EVLAZA_PG_DIR:-$HOME/.evlaza/pg} \
       EVLAZA_SQL_PORT=${EVLAZA_SQL_PORT:-14330} EVLAZA_SQL_USER=${EVLAZA_SQL_USER:-evlaza} \
       EVLAZA_SQL_PASSWORD=${EVLAZA_SQL_PASSWORD:-evlaza} EVLAZA_PG_BIN=${EVLAZA_PG_BIN:-/usr/lib/postgresql/15/bin}
HERE=$(cd "$(dirname "$0")" && pwd)
STAN=$(dirname "$EVLAZA_PG_DIR")
PID=$STAN/sqlserver.pid
export PGPASSWORD=$EVLAZA_SQL_PASSWORD
# initdb and postgres refuse root: then the cluster belongs to the OS user postgres.
pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
otwarty() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

if [ "$1" = stop ]; then
    if [ -f "$PID" ]; then kill "$(cat "$PID")" 2>/dev/null || true; rm -f "$PID"; fi
    if [ -f "$EVLAZA_PG_DIR/postmaster.pid" ]; then pg "$EVLAZA_PG_BIN/pg_ctl" -D "$EVLAZA_PG_DIR" -m fast -w stop || true; fi
    exit 0
fi

mkdir -p "$STAN"
if [ ! -f "$EVLAZA_PG_DIR/PG_VERSION" ]; then
    mkdir -p "$EVLAZA_PG_DIR"
    if [ "$(id -u)" = 0 ]; then
        chown postgres: "$EVLAZA_PG_DIR"
        # postgres must be able to reach the folder (e.g. under /root): search permission only
        d=$STAN; while [ "$d" != / ]; do runuser -u postgres -- test -x "$d" || chmod o+x "$d"; d=$(dirname "$d"); done
    fi
    echo "$EVLAZA_SQL_PASSWORD" > "$STAN/pw" && chmod 644 "$STAN/pw"
    pg "$EVLAZA_PG_BIN/initdb" -D "$EVLAZA_PG_DIR" -U postgres --pwfile="$STAN/pw" -E UTF8 --locale=C.UTF-8 \
        --auth-host=scram-sha-256 --auth-local=peer > "$STAN/initdb.log"
    rm -f "$STAN/pw"
fi
if ! pg "$EVLAZA_PG_BIN/pg_ctl" -D "$EVLAZA_PG_DIR" status > /dev/null 2>&1; then
    pg "$EVLAZA_PG_BIN/pg_ctl" -D "$EVLAZA_PG_DIR" -w -l "$EVLAZA_PG_DIR/log" \
        -o "-c listen_addresses=127.0.0.1 -c port=$EVLAZA_PG_PORT -c unix_socket_directories=''" start > /dev/null
fi
until "$EVLAZA_PG_BIN/pg_isready" -q -h 127.0.0.1 -p "$EVLAZA_PG_PORT"; do sleep 0.3; done

if ! otwarty "$EVLAZA_SQL_PORT"; then
    dotnet build -c Release -v q -nologo "$HERE/SqlServer.csproj" > "$STAN/sqlserver-build.log" || { cat "$STAN/sqlserver-build.log" >&2; exit 1; }
    setsid nohup dotnet "$HERE/bin/Release/net10.0/SqlServer.dll" > "$STAN/sqlserver.log" 2>&1 < /dev/null &
    echo $! > "$PID"
    for _ in $(seq 100); do otwarty "$EVLAZA_SQL_PORT" && break; sleep 0.3; done
    otwarty "$EVLAZA_SQL_PORT" || { echo "stand-in did not start, see $STAN/sqlserver.log" >&2; exit 1; }
fi

psql="$EVLAZA_PG_BIN/psql -h 127.0.0.1 -p $EVLAZA_PG_PORT -U postgres -d postgres -tAq"
[ "$($psql -c "SELECT 1 FROM pg_database WHERE datname = 'VELRIVIK'")" = 1 ] || $psql -c 'CREATE DATABASE "VELRIVIK"'
echo "SQL Server stand-in on 127.0.0.1,$EVLAZA_SQL_PORT (PostgreSQL on 127.0.0.1:$EVLAZA_PG_PORT)"
