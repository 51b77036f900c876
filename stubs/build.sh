#!/usr/bin/env bash
# Builds the stand-ins into the folder given: the test project's output folder, or the program's
# folder of a run. Nothing built is committed.
set -e
here=$(cd "$(dirname "$0")" && pwd)
out=$(mkdir -p "$1" && cd "$1" && pwd)
mcs -nologo -out:"$out/Restarter.exe" "$here/Restarter.cs"
mcs -nologo -target:library -out:"$out/WScriptShell.dll" -r:"$out/TALLEVIO.exe" "$here/WScriptShell.cs"
mcs -nologo -out:"$out/msiexec.exe" "$here/WindowsInstaller.cs"
# The update server's setup packages carry the Windows Installer stand-in under their setups' names.
for setup in dotnet/NDP48/NDP48 vcredist/vcredist_x86/vcredist_x86 usbdriver/UsbDriver/UsbDriverSetup; do
  cp "$out/msiexec.exe" "$here/server/$setup.exe"
done
mcs -nologo -out:"$here/server/dcinst/DataConnection/DataConnection.exe" "$here/DataConnection.cs"
gcc -shared -fPIC -O2 -Wall -o "$out/libmsi.so" "$here/msi.c"
