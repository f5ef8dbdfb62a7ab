#!/bin/bash
# Installs what this machine lacks, builds every part and runs the tests under Mono and Xvfb.
# Ends with the line "N passed, N failed".
set -e
cd "$(dirname "$0")"
need=""
for package in mono-complete xvfb xauth openbox x11-utils util-linux gcc libx11-dev libgdiplus wamerican; do
    dpkg -s $package >/dev/null 2>&1 || need="$need $package"
done
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
dotnet build Studio.sln -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
log=$(mktemp)
set +e
# Windows run on Xvfb with a window manager (openbox), which maximizes and raises them.
MONO_IOMAP=all MONO_BROWSER_ENGINE=webkit timeout 1500 xvfb-run -a -s "-screen 0 1024x768x24" bash -c 'openbox >/dev/null 2>&1 & for i in $(seq 50); do xprop -root _NET_SUPPORTING_WM_CHECK 2>/dev/null | grep -q "window id" && break; sleep 0.2; done; mono "$0" tests/bin/Debug/net48/Studio.Tests.dll -noshadow -parallel none' "$runner" 2>&1 | tee "$log"
set -e
summary=$(grep -E 'Total: [0-9]+' "$log" | tail -1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E "s/.*Skipped: ([0-9]+).*/\1/")
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
rm -f "$log"
if [ -z "$summary" ]; then echo "0 passed, 1 failed"; exit 1; fi
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$failed" = 0 ] && [ "$errors" = 0 ]
