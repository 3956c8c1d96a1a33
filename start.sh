#!/bin/sh
# Builds the library, creates the database when it is missing, and serves the site
# at http://127.0.0.1:$PORT/ (8080 by default) until stopped.
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
PORT=${PORT:-8080}
RUN=$ROOT/.nginx/$PORT
dotnet build src/EvreTix -nologo -v q
[ -f src/EvreTixCMS/App_Data/EvreTix.db ] || sqlite3 src/EvreTixCMS/App_Data/EvreTix.db < src/EvreTixCMS/App_Data/schema.sql
mkdir -p "$RUN/tmp"
rm -f "$RUN/fastcgi.sock"
sed -e "s|PORT|$PORT|g" -e "s|ROOT|$ROOT|g" nginx.conf > "$RUN/nginx.conf"
fastcgi-mono-server4 /applications=/:"$ROOT/src/EvreTixCMS" /socket=unix /filename="$RUN/fastcgi.sock" &
FCGI=$!
nginx -p "$RUN/" -c "$RUN/nginx.conf" &
NGINX=$!
trap 'kill $FCGI $NGINX 2>/dev/null' EXIT INT TERM
echo "Serving http://127.0.0.1:$PORT/MIS/Task/"
wait
