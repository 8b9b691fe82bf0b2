#!/bin/sh
# Registers a viewer stand-in the way its installer would: writes the key the launcher reads into
# Mono's registry (HKCU). "adobe" for the Adobe Reader stand-in, "caminova" for the DjVu plug-in one;
# "-d" before the name removes the key again.
reg="$HOME/.mono/registry/CurrentUser/software"
remove=; [ "$1" = "-d" ] && { remove=1; shift; }
case "$1" in
  adobe) key="$reg/adobe/acrobat reader" ;;
  caminova) key="$reg/caminova/document express djvu plug-in" ;;
  *) echo "usage: $0 [-d] adobe|caminova" >&2; exit 2 ;;
esac
if [ -n "$remove" ]; then rm -rf "$key"; else mkdir -p "$key"; fi
