#!/bin/bash
# Builds the program and its tests and runs them under a virtual display.
# The last line reads "N passed, N failed".
cd "$(dirname "$0")/.." || exit 1
# The program builds its working-folder paths with backslashes; Mono maps them, as in start.sh.
export MONO_IOMAP=all
dotnet build PdfDjvuBookmarker.sln -v q -nologo || { echo "0 passed, 1 failed"; exit 1; }
log=$(mktemp)
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --no-build "$@" 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
sed -nE 's/^(Passed|Failed)! +- Failed: +([0-9]+), Passed: +([0-9]+).*/\3 \2/p' "$log" |
  awk '{p+=$1; f+=$2; n++} END {if (n) print p " passed, " f " failed"; else print "0 passed, 1 failed"}'
rm -f "$log"
exit $rc
