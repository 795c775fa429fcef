#!/usr/bin/env bash
# bash pos.sh test   installs what is missing, builds, and runs the tests against the stand-ins
# bash pos.sh start  builds if needed and starts the program against the stand-ins
# The stand-ins (stubs/): the back end (stubs/server, on 127.0.0.1:5080) and the printers, a spool
# folder with one sub-folder a printer (POS_SPOOL); both are stopped when the tests or the program end.
set -euo pipefail
cd "$(dirname "$0")"
if ! dpkg -s mono-devel xvfb xauth libgdiplus >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel xvfb xauth libgdiplus
fi
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
export POS_SPOOL=${POS_SPOOL:-$PWD/spool}
rm -rf "$POS_SPOOL"
mkdir -p "$POS_SPOOL/Boleta" "$POS_SPOOL/Etiquetas"
dotnet build stubs/server -v q -nologo
dotnet stubs/server/bin/Debug/net10.0/StubServer.dll >server.log 2>&1 &
server=$!
trap 'kill $server' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/5080) 2>/dev/null; do sleep 0.5; done
if [ "${1:-}" = start ]; then
    dotnet build src/POS -v q -nologo
    if [ -n "${DISPLAY:-}" ]; then mono src/POS/bin/Debug/net48/POS.exe; else xvfb-run -a -s "-screen 0 1280x800x24" mono src/POS/bin/Debug/net48/POS.exe; fi
else
    xvfb-run -a -s "-screen 0 1280x800x24" dotnet test tests/POS.Tests
fi
