#!/bin/sh
# pagescnt.bat "<djvu book>": prints the book's page count as the last line.
djvused "$1" -e n
