#!/usr/bin/env bash
# Builds the site and the SQL Server stand-in, starts the stand-in, then serves the site at
# http://127.0.0.1:8080/ through nginx and fastcgi-mono-server4. Ending this script ends all that
# it started.
set -e
cd "$(dirname "$0")"
dotnet build src/DataGridVB.csproj
dotnet build stubs/SqlServer/SqlServer.csproj -o stubs/SqlServer/bin/out
trap 'kill $(jobs -p) 2>/dev/null' EXIT
# Waits until the process started last listens on the port given.
listening() { until (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; do kill -0 $!; sleep 0.2; done; }
dotnet stubs/SqlServer/bin/out/SqlServer.dll src/App_Data/Customers.sql &
listening 1433
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
listening 9000
mkdir -p host/temp
nginx -p "$PWD" -c host/nginx.conf -e stderr &
wait -n
