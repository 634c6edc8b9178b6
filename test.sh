#!/usr/bin/env bash
# Builds, starts both servers (their log in obj/server.log), runs the tests against them, then stops the servers.
set -e
cd "$(dirname "$0")"
mkdir -p obj
setsid bash run.sh > obj/server.log 2>&1 &
trap "kill -- -$!" EXIT
dotnet build tests -v q
for i in $(seq 180); do curl -sf -o /dev/null 'http://127.0.0.1:8089/docknavigator.ashx?d=demo' && break; sleep 1; done
DOCK_LOG="$PWD/obj/server.log" dotnet test tests --no-build
