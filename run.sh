#!/usr/bin/env bash
# Builds the site and serves it at http://127.0.0.1:$PORT/ (default 8080): fastcgi-mono-server4
# on 127.0.0.1:$FCGI_PORT (default PORT+1) behind nginx. Ctrl-C stops both.
set -e
cd "$(dirname "$0")"
root=$PWD
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-$((PORT + 1))}
dotnet build src/SamplePanelbar.csproj
(cd src && npm install --no-audit --no-fund)
[ -f src/App_Data/aspnetdb.sqlite ] || sqlite3 src/App_Data/aspnetdb.sqlite < src/App_Data/schema.sql
run=$(mktemp -d)
mkdir "$run/tmp"
sed "s|@ROOT@|$root|g; s|@PORT@|$PORT|; s|@FCGI_PORT@|$FCGI_PORT|" nginx.conf > "$run/nginx.conf"
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:$FCGI_PORT &
nginx -p "$run" -c nginx.conf &
echo "SamplePanelbar: http://127.0.0.1:$PORT/"
wait
