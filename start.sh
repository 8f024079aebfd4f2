#!/usr/bin/env bash
# Builds the site and serves it at http://127.0.0.1:$PORT/ (8080 when unset): fastcgi-mono-server4 behind nginx.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI=$((PORT + 1))
dotnet build src -nologo -v q
run=$(mktemp -d)
chmod 755 "$run"
sed "s|@RUN@|$run|g; s|@PORT@|$PORT|; s|@FCGI@|$FCGI|; s|@ROOT@|$PWD/src|" nginx.conf > "$run/nginx.conf"
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:$FCGI &
fcgi=$!
trap 'kill $fcgi' EXIT
nginx -c "$run/nginx.conf" -p "$run"
