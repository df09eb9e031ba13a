#!/bin/sh
# Stand-in for the .NET Framework 4 redistributable, an outside installer that can't be had here.
# It notes its own name in installed.log beside itself and exits 0.
echo "$(basename "$0")" >> "$(dirname "$0")/installed.log"
