#!/usr/bin/env bash
# Builds, starts the server stand-in and the update server (stubs/UpdateServer over HTTP) on free local
# ports, then runs the host against them, passing standard input (or the command file given as argument) through.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Game.slnx -v q -nologo >/dev/null
port=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
mkdir -p data
mono stubs/GameServer/bin/Debug/net48/GameServer.exe "$port" stubs/GameServer/newrole.txt > data/server.log 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 50); do grep -q "listening" data/server.log 2>/dev/null && break; sleep 0.1; done
uport=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
python3 -u -m http.server --bind 127.0.0.1 "$uport" --directory stubs/UpdateServer > data/update.log 2>&1 &
update=$!
trap 'kill $server $update 2>/dev/null' EXIT
for i in $(seq 50); do grep -q "Serving" data/update.log 2>/dev/null && break; sleep 0.1; done
mono Host/bin/Debug/net48/Host.exe --data data --server "$port" --update "$uport" "$@"
