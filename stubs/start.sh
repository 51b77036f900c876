#!/usr/bin/env bash
# Starts TALLEVIO on this machine as on a PC: starts the update server stand-in on a free port,
# lays out a fresh run folder as an installed copy (Properties.txt from stubs/Properties.txt with
# rootUrl pointing at that server, the kit's sample manuals, the built program in Uty, the
# stand-ins) and starts it with mono. The run folder stands for the PC: its registry, home and temp
# folder. The server is left running for the copy that Restarter starts again after an update.
# Usage: bash stubs/start.sh [ENG|JPN|CHN]
set -e
repo=$(cd "$(dirname "$0")/.." && pwd)
run=$(mktemp -d /tmp/tallevioXXXXXX)
dotnet build "$repo/src" -nologo -v q -o "$run/Uty"
bash "$repo/stubs/build.sh" "$run/Uty"
mv "$run/Uty/Restarter.exe" "$run/"
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
python3 "$repo/stubs/server.py" "$port" > "$run/server.log" 2>&1 &
echo "update server stand-in: http://127.0.0.1:$port/_dataservice (pid $!)"
cp -r "$repo/stubs/kit/Instructions" "$run/"
sed -e "s#@TOP@#$run#" -e "s#@LANGUAGE@#${1:-ENG}#" -e "s#@ROOTURL@#http://127.0.0.1:$port/_dataservice#" \
  "$repo/stubs/Properties.txt" > "$run/Properties.txt"
mkdir -p "$run/registry" "$run/tmp" "$run/home/Desktop"
export MONO_IOMAP=all MONO_REGISTRY_PATH=$run/registry TMPDIR=$run/tmp SystemDrive=$run HOME=$run/home
echo "run folder: $run"
cd "$run/Uty" && mono TALLEVIO.exe
