#!/bin/sh
# getchunks.bat "<chunk list file>" "<djvu book>": writes the book's chunk list, one page a line
# with its name in braces. The program gives its working-folder paths with backslashes.
out=$(printf '%s' "$1" | tr '\\' '/')
djvudump "$2" > "$out"
