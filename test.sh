#!/usr/bin/env bash
# Installs what is missing (Debian packages), builds and runs the tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
if ! dpkg -s mono-devel xvfb xauth libgdiplus >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel xvfb xauth libgdiplus
fi
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
xvfb-run -a dotnet test tests/POS.Tests
