#!/usr/bin/env bash
# Builds the program and its tests, then runs every test under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/Getreideaufkauf.Tests.csproj -nologo -v q
gcc -shared -fPIC -o stubs/scale/libptymodem.so stubs/scale/ptymodem.c -ldl
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe)
XDG_DATA_HOME="$(mktemp -d)" MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/scale/libptymodem.so" xvfb-run -a mono "$runner" tests/bin/Debug/net48/Getreideaufkauf.Tests.dll -parallel none "$@"
