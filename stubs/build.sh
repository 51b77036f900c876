#!/usr/bin/env bash
# Builds the stand-ins into the folder given: the test project's output folder, or the program's
# folder of a run. Nothing built is committed.
set -e
here=$(cd "$(dirname "$0")" && pwd)
out=$(mkdir -p "$1" && cd "$1" && pwd)
mcs -nologo -out:"$out/Restarter.exe" "$here/Restarter.cs"
mcs -nologo -target:library -out:"$out/WScriptShell.dll" -r:"$out/TALLEVIO.exe" "$here/WScriptShell.cs"
