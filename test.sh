#!/usr/bin/env bash
# Builds the program and the tests, then runs the tests under Mono in a virtual display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/FlowMeterTool.Tests/FlowMeterTool.Tests.csproj -nologo -v q
export MONO_IOMAP=all
export XDG_DATA_HOME="$(mktemp -d)"
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe 2>/dev/null || ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net4*/xunit.console.exe | tail -1)
xvfb-run -a mono "$runner" tests/FlowMeterTool.Tests/bin/Debug/net48/FlowMeterTool.Tests.dll -noshadow "$@"
