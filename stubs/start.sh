#!/usr/bin/env bash
# Starts TALLEVIO on this machine as on a PC, from the kit:
#   bash stubs/start.sh [ENG|JPN|CHN]   installs from a fresh copy of the kit and starts the installed copy
#   bash stubs/start.sh again RUN       starts the installed copy of run folder RUN again
# A run folder under /tmp stands for the PC: its system drive, registry, home and temporary folder,
# and Windows/System32 on PATH with the Windows Installer stand-in (msiexec.exe).
# The kit (stubs/kit) gets the built program and the stand-ins in its HelpPC folder and rootUrl
# pointing at the update server stand-in, started on a free port of 127.0.0.1 and left running for
# the copies that Restarter starts.
set -e
repo=$(cd "$(dirname "$0")/.." && pwd)
if [ "$1" = again ]; then
  run=$(cd "$2" && pwd)
else
  run=$(mktemp -d /tmp/tallevioXXXXXX)
  mkdir -p "$run/registry" "$run/tmp" "$run/home/Desktop"
  cp -r "$repo/stubs/kit" "$run/kit"
  dotnet build "$repo/src" -nologo -v q -o "$run/kit/HelpPC"
  bash "$repo/stubs/build.sh" "$run/kit/HelpPC"
  mkdir -p "$run/Windows/System32"
  mv "$run/kit/HelpPC/msiexec.exe" "$run/Windows/System32/"
  python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])' > "$run/server.port"
  sed -i -e "1s/,ENG,/,${1:-ENG},/" -e "s#@ROOTURL@#http://127.0.0.1:$(cat "$run/server.port")/_dataservice#" "$run/kit/DAT_TS45.ver"
fi
port=$(cat "$run/server.port")
if ! python3 -c "import socket; socket.create_connection(('127.0.0.1', $port))" 2>/dev/null; then
  python3 "$repo/stubs/server.py" "$port" >> "$run/server.log" 2>&1 &
  echo "update server stand-in: http://127.0.0.1:$port/_dataservice (pid $!)"
  sleep 1
fi
export MONO_IOMAP=all MONO_REGISTRY_PATH=$run/registry TMPDIR=$run/tmp SystemDrive=$run HOME=$run/home
export PATH=$run/Windows/System32:$PATH
echo "run folder: $run"
if [ "$1" = again ]; then
  cd "$run/Selnodor/Utility/Uty" && mono TALLEVIO.exe
else
  cd "$run/kit/HelpPC" && mono TALLEVIO.exe initialcopy
fi
