#!/bin/bash
# Builds the program and its tests and runs them. Starts Xvfb when there is no display, and MariaDB
# when it isn't running, and loads Destek88's schema into it.
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build tests -v q -nologo
if [ -z "$DISPLAY" ]; then
  Xvfb :99 -screen 0 1024x768x24 > /dev/null 2>&1 &
  export DISPLAY=:99
  for i in $(seq 20); do [ -e /tmp/.X11-unix/X99 ] && break; sleep 0.5; done
fi
mysqladmin ping --silent 2> /dev/null || service mariadb start > /dev/null
mysql < src/destek88.sql
paketler=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
mono "$paketler/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Guncelleme.Tests.dll -parallel none -noshadow | tee /tmp/guncelleme-testler.log
awk '/Total:/ { gsub(",", ""); print "tests: " ($3 - $5 - $7 - $9) " passed, " ($5 + $7) " failed, " $9 " skipped" }' /tmp/guncelleme-testler.log
