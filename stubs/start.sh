#!/usr/bin/env bash
# Starts TALLEVIO on this machine as on a PC: lays out a fresh run folder as an installed copy
# (Properties.txt from stubs/Properties.txt, the kit's sample manuals, the built program in Uty)
# and starts it with mono. The run folder stands for the PC: its registry, home and temp folder.
# Usage: bash stubs/start.sh [ENG|JPN|CHN]
set -e
repo=$(cd "$(dirname "$0")/.." && pwd)
run=$(mktemp -d /tmp/tallevioXXXXXX)
dotnet build "$repo/src" -nologo -v q -o "$run/Uty"
cp -r "$repo/stubs/kit/Instructions" "$run/"
sed -e "s#@TOP@#$run#" -e "s#@LANGUAGE@#${1:-ENG}#" -e "s#@ROOTURL@#http://127.0.0.1:9/_dataservice#" \
  "$repo/stubs/Properties.txt" > "$run/Properties.txt"
mkdir -p "$run/registry" "$run/tmp" "$run/home/Desktop"
export MONO_IOMAP=all MONO_REGISTRY_PATH=$run/registry TMPDIR=$run/tmp SystemDrive=$run HOME=$run/home
echo "run folder: $run"
cd "$run/Uty" && exec mono TALLEVIO.exe
