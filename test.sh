#!/bin/sh
# Builds the program and its tests and runs every test (under Mono, on the current display).
set -e
cd "$(dirname "$0")"
dotnet build -nologo -v q tests/HD1CManager.Tests.csproj
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/nunit.consolerunner/3.16.3/tools/nunit3-console.exe
status=0
MONO_IOMAP=all mono "$runner" tests/bin/Debug/net48/HD1CManager.Tests.dll --inprocess --noheader --work=tests/bin || status=$?
# The closing line that counts the tests, from NUnit's result file.
sed -n 's/.*<test-run [^>]* passed="\([0-9]*\)" failed="\([0-9]*\)".*/tests: \1 passed, \2 failed/p' tests/bin/TestResult.xml
exit $status
