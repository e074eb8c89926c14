#!/bin/sh
# Builds the page, makes its database afresh and serves it at http://127.0.0.1:8080/.
set -e
cd "$(dirname "$0")"
dotnet build src -nologo -v q
rm -f src/App_Data/Tasks.db
sqlite3 src/App_Data/Tasks.db < src/App_Data/Tasks.sql
fastcgi-mono-server4 /applications=/:src /socket=tcp:127.0.0.1:9000 &
trap "kill $!" EXIT
nginx -p "$PWD" -c nginx.conf
