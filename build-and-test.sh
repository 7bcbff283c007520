#!/bin/sh
# Builds the solution and runs the xunit tests under Mono.
set -e
cd "$(dirname "$0")"
dotnet build FenteNor.sln -c Release
export MONO_IOMAP=all PATH="$PWD/stubs:$PATH"
mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
  tests/FenteNor.Tests/bin/Release/net48/FenteNor.Tests.dll -noshadow "$@"
