#!/bin/bash
# Starts the game: the AMS stand-in on a free loopback port, then the host with http_proxy pointing
# at it; typed lines go to the host's stdin. Builds both first (build output goes to stderr).
cd "$(dirname "$0")/.."
for p in example/Example.csproj stubs/AmsServer/AmsServer.csproj; do
	dotnet build "$p" -nologo -v q >&2 || exit 1
done
port=${AMS_PORT:-18080}
while (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; do port=$((port + 1)); done
mono stubs/AmsServer/bin/Debug/net48/AmsServer.exe $port >&2 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 100); do
	(exec 3<>/dev/tcp/127.0.0.1/$port && printf 'GET http://ams.example/ams/time HTTP/1.0\r\n\r\n' >&3 && cat <&3) >/dev/null 2>&1 && break
	sleep 0.1
done
http_proxy=http://127.0.0.1:$port mono example/bin/Debug/net48/Example.exe
