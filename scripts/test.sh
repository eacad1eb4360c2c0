#!/usr/bin/env bash
# Builds the site, starts it on a fresh database and runs the tests against it.
FRESH_DB=1 source "$(dirname "$0")/setup.sh"
start_site
trap stop_site EXIT
for i in $(seq 1 60); do
  curl -sf -m 60 -o /dev/null http://localhost:8080/Login.aspx && break
  sleep 1
done
dotnet test "$ROOT/tests/Online.Tests.csproj" -nologo
