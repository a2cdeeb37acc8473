#!/bin/sh
# Builds the native stand-ins into OUTDIR, the folder holding PeltaRix.exe (or the test dll),
# where Mono finds DllImport("X.dll") as libX.so: libSolnoVo.so (renderer SolnoVo.dll),
# libuser32.so (user32.dll) and libdwmapi.so (dwmapi.dll). Needs gcc and libx11-dev.
# Usage: sh stubs/build.sh OUTDIR
set -e
out=${1:?usage: build.sh OUTDIR}
src=$(cd "$(dirname "$0")" && pwd)
cc=${CC:-gcc}
mkdir -p "$out"
$cc -shared -fPIC -O2 -Wall -o "$out/libSolnoVo.so" "$src/SolnoVo.c" -lX11 -lpthread
$cc -shared -fPIC -O2 -Wall -o "$out/libuser32.so" "$src/user32.c" -lX11 -lpthread
$cc -shared -fPIC -O2 -Wall -o "$out/libdwmapi.so" "$src/dwmapi.c"
# LayerScreenControl imports "USER32.DLL" in upper case, which Mono looks for as libUSER32.DLL.so.
ln -sf libuser32.so "$out/libUSER32.DLL.so"
