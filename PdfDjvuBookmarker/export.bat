#!/bin/sh
# export.bat "<djvu book>" "set-outline '<outline file>' ": runs the djvused command on the book
# and saves it. The file path comes with backslashes (doubled, or single once Mono has parsed
# the arguments) as separators.
cmd=$(printf '%s' "$2" | sed 's|\\\\*|/|g')
djvused "$1" -e "$cmd" -s
