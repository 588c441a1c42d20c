#!/usr/bin/env bash
# Builds, starts the server stand-in (gate 127.0.0.1:5566, game 127.0.0.1:5567) unless one is already
# listening there, and plays the game on the commands read from standard input; stops the server it started.
# [LEVEL=N] ./run.sh [PREFS_FILE] [--account NAME --password PW] [--log]
# LEVEL: the level the server gives a newly created player (default 1).
set -e
cd "$(dirname "$0")"
for p in stubs/GameServer/GameServer.csproj example/Example.csproj; do out=$(dotnet build "$p" -v q -nologo) || { echo "$out"; exit 1; }; done
if ! (: </dev/tcp/127.0.0.1/5566) 2>/dev/null; then
	dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll 5566 5567 "${LEVEL:-1}" >/dev/null &
	server=$!
	trap 'kill $server' EXIT
	sleep 1
fi
dotnet example/bin/Debug/net10.0/Example.dll "$@"
