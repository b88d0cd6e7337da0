#!/usr/bin/env bash
# Builds every project and starts the program under Mono. Without a display, it runs in a virtual one.
# It needs what the README's install line names: the .NET SDK, mono-complete, xvfb, xauth and xdg-utils.
# The web service stand-in (stubs/ApiServer) is started first on 127.0.0.1:18080, in the background,
# when nothing listens there yet; it keeps its data in $GARRORA_API_DATA (default below) and its log
# beside that folder, and goes on running, in a session of its own, after the program ends.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build GarroRa.sln -nologo -v q
export MONO_IOMAP=all
api_port=18080
api_data="${GARRORA_API_DATA:-$HOME/.local/share/GarroRa/apiserver}"
listening() { bash -c "</dev/tcp/127.0.0.1/$api_port" 2>/dev/null; }
if ! listening; then
  mkdir -p "$api_data"
  setsid nohup mono stubs/ApiServer/bin/Debug/net48/ApiServer.exe "$api_port" "$api_data" >"$api_data.log" 2>&1 &
  for _ in $(seq 1 100); do listening && break; sleep 0.1; done
  listening || { echo "ApiServer did not start; see $api_data.log" >&2; exit 1; }
fi
if [ -n "${DISPLAY:-}" ]; then
  exec mono GarroRa/bin/Debug/net48/GarroRa.exe "$@"
else
  exec xvfb-run -a -s "-screen 0 1400x900x24" mono GarroRa/bin/Debug/net48/GarroRa.exe "$@"
fi
