#!/bin/sh
# extract.bat "<djvu book>" "<page, from 1>" "<tiff file>": renders one page of the book as TIFF.
# The program gives its working-folder paths with backslashes.
out=$(printf '%s' "$3" | tr '\\' '/')
ddjvu -format=tiff -page="$2" "$1" "$out"
