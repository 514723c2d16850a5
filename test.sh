#!/bin/bash
# Builds the whole solution and runs the xunit tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")"
stubs/Sap.Data.Hana/start.sh
pgrep -x tinyproxy >/dev/null || tinyproxy -c stubs/tinyproxy.conf 2>/dev/null
dotnet build BackEnd.sln -c Debug -nologo -v q
export MONO_IOMAP=all
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
xvfb-run -a mono "$runner" tests/BackEnd.Tests/bin/Debug/net48/BackEnd.Tests.dll -parallel none -noshadow "$@"
