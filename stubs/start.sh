#!/bin/bash
# Starts every stand-in: ORCA's database (PostgreSQL with orca.sql), the checking service (server.py)
# and S3 (moto, with its bucket); runs the command given with the environment the program needs
# (MONO_IOMAP for its Windows paths, credentials for the S3 stand-in), then stops them.
# Usage: stubs/start.sh COMMAND...
set -e
STUBS=$(dirname "$0")
export STUB_DATA=${STUB_DATA:-/tmp/chkeye-stub} MONO_IOMAP=all AWS_ACCESS_KEY_ID=stub AWS_SECRET_ACCESS_KEY=stub AWS_REGION=us-east-1
export PATH=$PATH:$(ls -d /usr/lib/postgresql/*/bin | tail -1)
PG=$STUB_DATA/pg
mkdir -p "$STUB_DATA"
as=()
[ "$(id -u)" != 0 ] || { as=(runuser -u postgres --); chown postgres "$STUB_DATA"; }
[ -d "$PG" ] || "${as[@]}" initdb -D "$PG" -A trust -U orca >/dev/null
"${as[@]}" pg_ctl -D "$PG" -o "-p 15432 -k $PG -c listen_addresses=127.0.0.1" -l "$PG.log" -w start >/dev/null
python3 "$STUBS/server.py" 18080 18021 2>"$STUB_DATA/server.log" &
SERVER=$!
python3 -m moto.server -H 127.0.0.1 -p 15000 >"$STUB_DATA/moto.log" 2>&1 &
MOTO=$!
trap 'kill $SERVER $MOTO; "${as[@]}" pg_ctl -D "$PG" -m fast stop >/dev/null' EXIT
psql -q -h 127.0.0.1 -p 15432 -U orca -d postgres -c "DROP DATABASE IF EXISTS orca" -c "CREATE DATABASE orca"
psql -q -h 127.0.0.1 -p 15432 -U orca -d orca -f "$STUBS/orca.sql"
until curl -s -o /dev/null http://127.0.0.1:18080 && curl -s -X PUT http://127.0.0.1:15000/chkeye >/dev/null; do sleep 0.5; done
"$@"
