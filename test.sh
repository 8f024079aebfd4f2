#!/usr/bin/env bash
# Builds and starts the site (start.sh) at http://127.0.0.1:$PORT/ (8080 when unset), runs the tests against it, then stops it.
cd "$(dirname "$0")"
export PORT=${PORT:-8080}
setsid ./start.sh > site.log 2>&1 &
site=$!
trap 'kill -- -$site' EXIT
for i in $(seq 120); do curl -sf -o /dev/null http://127.0.0.1:$PORT/ && break; sleep 2; done
dotnet test tests
