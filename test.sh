#!/usr/bin/env bash
# Builds the portal and its tests, then runs every test under Mono with the xunit console runner.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/tests/PortalWebApp.Tests/PortalWebApp.Tests.csproj" -nologo -v q
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
result=$(mktemp)
status=0
mono "$runner" "$here/tests/PortalWebApp.Tests/bin/PortalWebApp.Tests.dll" -noshadow -parallel none -xml "$result" "$@" || status=$?
counts=$(grep -m1 -o 'passed="[0-9]*" failed="[0-9]*"' "$result" || echo 'passed="0" failed="1"')
rm -f "$result"
echo "$counts" | sed -E 's/passed="([0-9]*)" failed="([0-9]*)"/\1 passed, \2 failed/'
exit $status
