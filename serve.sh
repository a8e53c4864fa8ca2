#!/usr/bin/env bash
# Builds the portal and serves it on loopback: fastcgi-mono-server4 behind nginx. Stops with Ctrl-C (or SIGTERM).
#   PORT          nginx port (default 8080)
#   FASTCGI_PORT  fastcgi-mono-server4 port (default PORT + 1)
#   SITE          site folder to serve (default src/PortalWebApp)
#   NO_BUILD=1    serve what is already built
#   PORTAL_DIRECTORY_FILE  directory file of the System.DirectoryServices stand-in (default stubs/directory.ldif)
set -eu
here=$(cd "$(dirname "$0")" && pwd)
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-$((PORT + 1))}
SITE=$(cd "${SITE:-$here/src/PortalWebApp}" && pwd)
export PORTAL_DIRECTORY_FILE=${PORTAL_DIRECTORY_FILE:-$here/stubs/directory.ldif}
[ "${NO_BUILD:-}" = 1 ] || dotnet build "$here/src/PortalWebApp.csproj" -nologo -v q >&2
run=$(mktemp -d) && chmod 755 "$run"
sed -e "s|@RUN@|$run|g; s|@PORT@|$PORT|g; s|@FASTCGI_PORT@|$FASTCGI_PORT|g; s|@SITE@|$SITE|g" "$here/host/nginx.conf" > "$run/nginx.conf"
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" > "$run/fastcgi.log" 2>&1 &
fastcgi=$!
nginx -c "$run/nginx.conf" &
web=$!
trap 'kill $fastcgi $web 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
echo "Portal at http://127.0.0.1:$PORT/Default.aspx"
wait
