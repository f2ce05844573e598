#!/bin/bash
# Starts the bridge stand-in (Program.cs, for the vendor's bridge server) with its database: first the database
# stand-in (stubs/Database/start.sh, a fresh copy on 127.0.0.1:3307, the port in App.config), then the bridge under
# Mono on the port given as the first argument (8088). Clients reach it with http_proxy=http://127.0.0.1:<port>.
set -e
here=$(cd "$(dirname "$0")" && pwd)
bash "$here/../Database/start.sh"
dotnet build "$here/Bridge.csproj" -nologo -v q
exec mono "$here/bin/Debug/net48/Bridge.exe" "${1:-8088}"
