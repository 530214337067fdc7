#!/usr/bin/env bash
# Starts the game on the Unity player stand-in, with the version server stand-in beside it.
# Settings: VERSION_SERVER_PORT (default 18080, the port Lua/System/SystemSetting.lua names),
# PLAYER_SETTINGS (default stubs/Player/player.json), PATCHES_DIR (default stubs/VersionServer/patches),
# GAME_SERVER_PORT (default 18090, the port SystemSetting.lua names for the game server),
# MIN_VERSION (default 0, the version server's minimum client version).
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p run
port="${VERSION_SERVER_PORT:-18080}"
dotnet build stubs/VersionServer -v q -nologo >/dev/null
dotnet build stubs/GameServer -v q -nologo >/dev/null
dotnet build stubs/Player -v q -nologo >/dev/null
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll --port "${GAME_SERVER_PORT:-18090}" > run/gameserver.log 2>&1 &
game=$!
dotnet stubs/VersionServer/bin/Debug/net10.0/VersionServer.dll --port "$port" \
    --patches "${PATCHES_DIR:-stubs/VersionServer/patches}" --min-version "${MIN_VERSION:-0}" > run/versionserver.log 2>&1 &
server=$!
trap 'kill $server $game 2>/dev/null || true' EXIT
for _ in $(seq 50); do grep -q listening run/versionserver.log 2>/dev/null && break; sleep 0.1; done
dotnet stubs/Player/bin/Debug/net10.0/Player.dll --settings "${PLAYER_SETTINGS:-stubs/Player/player.json}"
