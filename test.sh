#!/usr/bin/env bash
# Builds every project and runs all tests under Mono, in a virtual X display.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build GarroRa.sln -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed -E 's/^global-packages: //')
export MONO_IOMAP=all
# Opening an exported folder goes through xdg-open; with no desktop here, it hands the folder to $BROWSER, which does nothing.
export BROWSER=true
xvfb-run -a -s "-screen 0 1400x900x24" \
  mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/GarroRa.Tests/bin/Debug/net48/GarroRa.Tests.dll -noshadow
