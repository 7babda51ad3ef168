#!/usr/bin/env bash
# Buduje wszystkie projekty i uruchamia testy (xunit pod Mono, okna pod Xvfb).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj -nologo -v q
for p in examples/*/*.csproj; do [ -f "$p" ] && dotnet build "$p" -nologo -v q; done
pakiety=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
export MONO_IOMAP=all
xvfb-run -a mono "$pakiety/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Tests.dll -noshadow -parallel none "$@"
