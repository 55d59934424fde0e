#!/bin/bash
# Starts the site on 127.0.0.1:PORT (default 8090) in the background: builds it, makes the database when it is
# missing, installs the browser libraries, runs Mono's FastCGI server behind nginx and the device stand-in.
# "./start.sh stop" stops what an earlier start left running.
set -e
cd "$(dirname "$0")"
root=$PWD run=$PWD/.run port=${1:-8090}
mkdir -p "$run" src/CompanyImage src/lib
for f in "$run"/*.pid; do [ -f "$f" ] && { kill "$(cat "$f")" 2>/dev/null || true; rm -f "$f"; }; done
[ "$1" = stop ] && exit 0
dotnet build src/PollutionManageSystem.csproj -nologo -v q
[ -f src/App_Data/PollutionManage.db ] || sqlite3 src/App_Data/PollutionManage.db < src/App_Data/PollutionManage.sql
[ -d node_modules/fusioncharts ] || npm install --no-audit --no-fund
cp node_modules/jquery/dist/jquery.min.js node_modules/fusioncharts/fusioncharts.js node_modules/fusioncharts/fusioncharts.charts.js stubs/dtree.js src/lib/
sed "s|@PORT@|$port|; s|@FASTCGI@|$((port + 1))|; s|@RUN@|$run|g; s|@ROOT@|$root|" nginx.conf > "$run/nginx.conf"
nohup fastcgi-mono-server4 /applications=/:"$root/src/" /socket=tcp:127.0.0.1:$((port + 1)) > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
nohup nginx -c "$run/nginx.conf" > "$run/nginx.log" 2>&1 &
echo $! > "$run/nginx.pid"
nohup bash stubs/device-feed.sh src/App_Data/PollutionManage.db > "$run/feed.log" 2>&1 &
echo $! > "$run/feed.pid"
for i in $(seq 60); do curl -sf -o /dev/null "http://127.0.0.1:$port/Message.aspx" && break; sleep 1; done
echo "PollutionManageSystem: http://127.0.0.1:$port/"
