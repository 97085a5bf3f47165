#!/bin/sh
# Starts one of the two programs with the stand-ins it needs: stubs/start.sh PddCaiji | Pdd [args]
# The stand-in server answers the remote hosts as the HTTP proxy, the desktop stand-ins are on PATH
# and registered in the Mono registry, and MONO_IOMAP maps the code's backslash paths.
top=$(cd "$(dirname "$0")/.." && pwd)
app=$1
shift
port=${STUB_PORT:-8899}
if ! python3 -c "import socket; socket.create_connection(('127.0.0.1', $port), 1)" 2>/dev/null; then
    python3 "$top/stubs/server/server.py" --port "$port" &
    server=$!
    sleep 1
fi
export http_proxy="http://127.0.0.1:$port" PATH="$top/stubs/desktop:$PATH" MONO_IOMAP=all
export MONO_REGISTRY_PATH="$top/stubs/desktop/registry"
cd "$top/src/$app/bin/Debug/net48" && mono "$app.exe" "$@"
rc=$?
[ -n "$server" ] && kill "$server"
exit $rc
