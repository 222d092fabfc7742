#!/usr/bin/env bash
# Builds the site, makes Web/App_Data/FAQ.db from FAQ.sql when it is missing, and serves it with
# fastcgi-mono-server4 behind nginx on 127.0.0.1:$PORT (default 8080) until stopped (Ctrl-C).
# SITE_ROOT (default Web) may name a copy of the site folder; SKIP_BUILD=1 skips the build.
set -euo pipefail
cd "$(dirname "$0")"
PORT="${PORT:-8080}"
FASTCGI_PORT="${FASTCGI_PORT:-$((PORT + 1000))}"
ROOT="$(cd "${SITE_ROOT:-Web}" && pwd)"

[ -n "${SKIP_BUILD:-}" ] || dotnet build Web/Web.csproj -nologo -v q
[ -f "$ROOT/App_Data/FAQ.db" ] || sqlite3 "$ROOT/App_Data/FAQ.db" < "$ROOT/App_Data/FAQ.sql"

TMP="$(mktemp -d)"
sed -e "s#@PORT@#$PORT#g; s#@FASTCGI_PORT@#$FASTCGI_PORT#g; s#@ROOT@#$ROOT#g; s#@TMP@#$TMP#g" nginx.conf > "$TMP/nginx.conf"

fastcgi-mono-server4 /applications=/:"$ROOT" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" > "$TMP/fastcgi.log" 2>&1 &
FASTCGI_PID=$!
nginx -c "$TMP/nginx.conf" -p "$TMP" &
NGINX_PID=$!
trap 'kill "$NGINX_PID" "$FASTCGI_PID" 2>/dev/null; wait; rm -rf "$TMP"' EXIT
trap 'exit 0' INT TERM

for _ in $(seq 1 60); do
    (exec 3<>"/dev/tcp/127.0.0.1/$PORT" && exec 4<>"/dev/tcp/127.0.0.1/$FASTCGI_PORT") 2>/dev/null && break
    sleep 1
done
echo "Serving on http://127.0.0.1:$PORT/"
wait
