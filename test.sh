#!/usr/bin/env bash
# Builds and starts the site through run.sh on a spare loopback port, runs the tests against it,
# then stops the site. Exits non-zero when the site does not start or a test fails.
set -e
cd "$(dirname "$0")"
export PORT=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
export SITE_URL=http://127.0.0.1:$PORT/
log=$(mktemp)
./run.sh > "$log" 2>&1 &
trap 'kill $!; wait' EXIT
for i in $(seq 180); do
    curl -sf -o /dev/null "$SITE_URL" && break
    sleep 1
done
curl -sf -o /dev/null "$SITE_URL" || { cat "$log"; exit 1; }
dotnet test tests
