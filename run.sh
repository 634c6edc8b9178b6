#!/usr/bin/env bash
# Builds the dock navigator, makes its demo database and serves it on 127.0.0.1:8089 until stopped.
set -e
cd "$(dirname "$0")"
dotnet build src -v q
[ -f src/App_Data/demo.db ] || sqlite3 src/App_Data/demo.db < src/App_Data/demo.sql
mkdir -p obj
nginx -p "$PWD" -c nginx.conf -e stderr &
trap 'kill $!' EXIT
fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=tcp:127.0.0.1:9089
