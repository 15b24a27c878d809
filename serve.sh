#!/bin/bash
# Serves the site at http://127.0.0.1:8080/; "./serve.sh test" runs the tests against it.
set -e
cd "$(dirname "$0")"
dotnet build src
mkdir -p src/Files
[ -f src/App_Data/Records.db ] || sqlite3 src/App_Data/Records.db < src/App_Data/Records.sql
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD" -c nginx.conf &
trap 'kill $(jobs -p)' EXIT
if [ "$1" != test ]; then
    wait
    exit
fi
for i in $(seq 60); do
    curl -sf http://127.0.0.1:8080/ >/dev/null && break
    sleep 2
done
dotnet test tests
