#!/usr/bin/env bash
# ./run.sh: installs what the site needs, builds it and serves it at http://127.0.0.1:8080/ until stopped.
# ./run.sh test: the same on port 8081, runs the tests against it, then stops it.
set -e
cd "$(dirname "$0")"
apt-get update -q
DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-devel mono-fastcgi-server4 nginx-light chromium
(cd src && npm install --no-audit --no-fund)
dotnet build src
port=8080; [ "$1" = test ] && port=8081
run=/tmp/hgrid-$port; mkdir -p $run
sed "s|@PORT@|$port|; s|@FASTCGI@|$((port + 1000))|; s|@ROOT@|$PWD/src|" nginx.conf > $run/nginx.conf
trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap exit INT TERM
fastcgi-mono-server4 /applications=/:$PWD/src /socket=tcp:127.0.0.1:$((port + 1000)) &
nginx -p $run -c $run/nginx.conf &
export BASE=http://127.0.0.1:$port
for i in $(seq 120); do curl -sf $BASE/Home/BindParent > /dev/null && break; sleep 1; done
echo "serving $BASE/"
if [ "$1" = test ]; then NODE_PATH=src/node_modules node --test tests/*.test.js; else wait; fi
