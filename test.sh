#!/usr/bin/env bash
# Starts the site as start.sh does, runs the tests in tests/ against it and stops the site.
set -eu
cd "$(dirname "$0")"
mkdir -p .run
setsid bash start.sh > .run/site.log 2>&1 &
site=$!
trap 'kill -- -$site 2>/dev/null || true' EXIT

for try in $(seq 600); do
    curl -sf -o /dev/null "http://127.0.0.1:8080/MaterialByShopEdit.aspx?KeyID=0" && break
    if ! kill -0 "$site" 2>/dev/null; then
        cat .run/site.log
        exit 1
    fi
    sleep 2
done

dotnet test tests
