#!/bin/bash
# The test command: serves a copy of the site at http://127.0.0.1:8090/ on databases of its own
# (cms_test and scic_test, made anew), runs the tests against it, then stops what it started.
set -e
cd "$(dirname "$0")/.."
dotnet build src/veldaza.csproj -nologo -v q
pg_ctlcluster 15 main start 2>/dev/null || true
for db in cms_test scic_test; do su postgres -c "dropdb --if-exists $db"; done
site=/tmp/veldaza-test-site
rm -rf $site
cp -r src $site
sed -i 's/Database=cms;/Database=cms_test;/; s/Database=scic;/Database=scic_test;/' $site/Web.config
setsid ./start.sh 8090 $site > /tmp/veldaza-test-site.log 2>&1 &
server=$!
trap 'kill -- -$server' EXIT
for i in $(seq 90); do curl -sf -o /dev/null http://127.0.0.1:8090/BLDBError.aspx && break; sleep 2; done
dotnet test tests/Tests.csproj -nologo
