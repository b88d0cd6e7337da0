#!/usr/bin/env bash
# Builds the program and starts it under Mono. Without a display, it runs in a virtual one.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build 002_GarroRaForms/GarroRa.csproj -nologo -v q
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then
  exec mono 002_GarroRaForms/bin/Debug/net48/GarroRa.exe "$@"
else
  exec xvfb-run -a -s "-screen 0 1400x900x24" mono 002_GarroRaForms/bin/Debug/net48/GarroRa.exe "$@"
fi
