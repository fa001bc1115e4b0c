#!/usr/bin/env bash
# Starts the counter stand-in on port 8089 (its counts in counts/) and then the game, which reaches it through
# http_proxy. The game reads its commands on standard input; its saved game is PlayerPrefs.txt in this folder.
cd "$(dirname "$0")" || exit 1
dotnet build example -nologo -v q >&2 && dotnet build stubs/Counter -nologo -v q >&2 || exit 1
dotnet stubs/Counter/bin/Debug/net10.0/Counter.dll counts >&2 &
counter=$!
trap 'kill $counter' EXIT
until (exec 3<>/dev/tcp/localhost/8089) 2>/dev/null; do sleep 0.2; done
http_proxy=http://localhost:8089 dotnet example/bin/Debug/net10.0/Example.dll
