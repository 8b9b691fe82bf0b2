#!/bin/sh
# Starts the program: the launcher picks the pdb*.exe that fits the installed viewers.
# Needs an X display; on a machine without one: xvfb-run -a ./start.sh [file]
here=$(cd "$(dirname "$0")" && pwd)
file=
if [ $# -gt 0 ]; then file=$(realpath -- "$1"); fi
cd "$here/bin" || exit 1
export MONO_IOMAP=all
if [ -n "$file" ]; then exec mono PdfDjvuBookmarker.exe "$file"; else exec mono PdfDjvuBookmarker.exe; fi
