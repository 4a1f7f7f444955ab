#!/bin/bash
# Builds the program and runs its tests (under Xvfb, since some need a display).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build ZenriVel.slnx -c Release
xvfb-run -a -s "-screen 0 1280x1024x24" mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
    tests/ZenriVel.PixelEditor.Tests/bin/Release/net48/ZenriVel.PixelEditor.Tests.dll
