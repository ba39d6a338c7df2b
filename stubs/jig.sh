#!/usr/bin/env bash
# Stand-in for the jig: makes a pseudo-terminal with socat, writes the frames of the given text
# file to it, keeps it open, and starts MellaRio.exe on it. A real jig on a serial port needs
# neither this script nor ptyshim.c. Usage: stubs/jig.sh FRAMES_FILE
set -eu
frames=$(realpath "$1")
here=$(cd "$(dirname "$0")" && pwd)
exe="$here/../src/bin/Debug/net48/MellaRio.exe"
dir=$(mktemp -d)
trap 'kill $socat 2>/dev/null; rm -rf "$dir"' EXIT

gcc -shared -fPIC -o "$dir/ptyshim.so" "$here/ptyshim.c" -ldl
socat PTY,link="$dir/port",raw,echo=0 SYSTEM:"sleep 2; cat '$frames'; exec cat >/dev/null" &
socat=$!
while [ ! -e "$dir/port" ]; do sleep 0.1; done

LD_PRELOAD="$dir/ptyshim.so" MONO_IOMAP=all mono "$exe" "$dir/port"
