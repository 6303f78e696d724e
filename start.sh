#!/bin/sh
# Starts the program on the current display against the stand-in user-list server (stubs/).
set -e
cd "$(dirname "$0")"
exe=src/bin/Debug/net48/HD1CManager.exe
dotnet build -nologo -v q src/HD1CManager.csproj
port=${PORT:-8765}
stubs/serve.sh "$port" >/dev/null 2>&1 &
stub=$!
trap 'kill $stub' EXIT
# The build copies the shipped address from src/App.config; the built copy points at the stand-in.
sed -i "s|key=\"UsersUrl\" value=\"[^\"]*\"|key=\"UsersUrl\" value=\"http://127.0.0.1:$port/users.json\"|" "$exe.config"
MONO_IOMAP=all mono "$exe"
