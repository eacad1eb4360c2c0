# Shared steps of start.sh and test.sh: installs what is missing, builds the site, starts
# PostgreSQL, applies the schema to an empty database and sets TZDIR. Sourced, not run.
set -e
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
SITE=$ROOT/src
RUN=${RUN_DIR:-/tmp/online-site}
mkdir -p "$RUN"

if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null \
   || ! command -v nginx >/dev/null || ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1 \
   || [ ! -e /usr/share/zoneinfo/Asia/Karachi ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx postgresql tzdata
fi

dotnet build "$SITE/Online.csproj" -nologo -v q

# Mono reads zones from $TZDIR; the pages ask for "Pakistan Standard Time".
mkdir -p "$RUN/zoneinfo"
ln -sfn /usr/share/zoneinfo/Asia/Karachi "$RUN/zoneinfo/Pakistan Standard Time"
export TZDIR=$RUN/zoneinfo

PGVER=$(ls /etc/postgresql | sort -n | tail -1)
pg_ctlcluster "$PGVER" main status >/dev/null 2>&1 || pg_ctlcluster "$PGVER" main start
psql_admin() { su postgres -c "psql -v ON_ERROR_STOP=1 -qAt $*"; }
[ "$(psql_admin "-c \"select 1 from pg_roles where rolname='online'\"")" = 1 ] ||
  psql_admin "-c \"create role online login password 'online'\""
if [ "${FRESH_DB:-0}" = 1 ]; then psql_admin "-c 'drop database if exists online with (force)'"; fi
if [ "$(psql_admin "-c \"select 1 from pg_database where datname='online'\"")" != 1 ]; then
  psql_admin "-c 'create database online owner online'"
  PGPASSWORD=online psql -h 127.0.0.1 -U online -d online -v ON_ERROR_STOP=1 -q -f "$SITE/App_Data/schema.sql"
fi

# Serves the site: fastcgi-mono-server4 on 127.0.0.1:9000 behind nginx on 127.0.0.1:8080.
start_site() {
  sed "s|@SITE@|$SITE|g; s|@RUN@|$RUN|g" "$ROOT/scripts/nginx.conf" > "$RUN/nginx.conf"
  nginx -c "$RUN/nginx.conf" -p "$RUN"
  MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:9000 \
    /printlog=false > "$RUN/fastcgi.log" 2>&1 &
  FASTCGI_PID=$!
}
stop_site() {
  [ -n "${FASTCGI_PID:-}" ] && kill "$FASTCGI_PID" 2>/dev/null || true
  [ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -p "$RUN" -s stop 2>/dev/null || true
}
