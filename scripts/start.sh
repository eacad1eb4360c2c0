#!/usr/bin/env bash
# Builds and serves the site at http://localhost:8080/ until stopped (Ctrl+C).
source "$(dirname "$0")/setup.sh"
start_site
trap stop_site EXIT INT TERM
echo "Serving http://localhost:8080/ (Ctrl+C stops)"
wait "$FASTCGI_PID"
