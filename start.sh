#!/usr/bin/env bash
# Builds the site, then serves the site at http://127.0.0.1:8080/
# through nginx and fastcgi-mono-server4. Ending this script ends all that it started.
set -e
cd "$(dirname "$0")"
dotnet build src/DataGridVB.csproj
trap 'kill $(jobs -p) 2>/dev/null' EXIT
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
mkdir -p host/temp
nginx -p "$PWD" -c host/nginx.conf -e stderr &
wait -n
