#!/bin/sh
# import.bat "<djvu book>" "<outline file>": writes the book's outline as djvused prints it
# (nothing when the book has none). The program gives its working-folder paths with backslashes.
out=$(printf '%s' "$2" | tr '\\' '/')
djvused "$1" -e print-outline > "$out"
