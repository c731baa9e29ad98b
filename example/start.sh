#!/usr/bin/env bash
# Starts the id.net stand-in on 127.0.0.1 and the game beside it, with UNITY_WWW_HOST pointing the
# game's WWW requests at the stand-in and UNITY_PLAYERPREFS keeping PlayerPrefs in a file between
# starts. Commands are read from standard input (see README.md).
set -euo pipefail
cd "$(dirname "$0")/.."
port=${IDNET_PORT:-5077}
dotnet build -nologo -v q stubs/IdnetService/IdnetService.csproj >&2
dotnet build -nologo -v q example/Host.csproj >&2
dotnet stubs/IdnetService/bin/Debug/net10.0/IdnetService.dll "$port" &
server=$!
trap 'kill $server' EXIT
sleep 1
UNITY_WWW_HOST=127.0.0.1:$port UNITY_PLAYERPREFS=$PWD/example/bin/PlayerPrefs.json dotnet example/bin/Debug/net10.0/Host.dll
