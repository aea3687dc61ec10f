#!/usr/bin/env bash
# Builds and runs the tests, with the site started in the background for them and stopped afterwards.
set -e
cd "$(dirname "$0")"
mkdir -p obj
./start.sh > obj/site.log 2>&1 &
trap 'kill $!; wait $!' EXIT
for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8080/many.aspx && break; sleep 2; done
dotnet test tests
