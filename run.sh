#!/bin/bash
# Starts one program as a user would:  bash run.sh fpslogviewer | netiupdater
# Builds first, writes the installer's registry values (stubs/Installer) into out/registry, and
# runs the program under Mono. Without a DISPLAY it starts a desktop of its own on Xvfb
# (display :77, with openbox as window manager and trayer as system tray).
# FPSLogViewer reads its logs from out/data/Log (the sample log is copied there); set
# FPS_LOG_DIR to read another folder of fps_*.CSV logs instead.
set -e
cd "$(dirname "$0")"
ROOT="$PWD"
bash build.sh >/dev/null

export LD_LIBRARY_PATH="$ROOT/out/native${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export MONO_IOMAP=all
export MONO_REGISTRY_PATH="$ROOT/out/registry"
DATA="$ROOT/out/data"
mkdir -p "$DATA/Log" "$DATA/System" "$ROOT/out/download"
cp -n FPSLogViewer/sample/Log/*.CSV "$DATA/Log/"
cp -n FPSLogViewer/sample/SV30_DB_070714.mdb "$DATA/System/"
win() { echo "$1" | tr / '\\'; }
LOGS="${FPS_LOG_DIR:-$DATA/Log}"
mono stubs/Installer/bin/Debug/Installer.exe install "$(win "$ROOT/FPSLogViewer/bin/Debug")" \
    "$(win "$DATA/System")" "$(win "$(cd "$LOGS" && pwd)")" "$(win "$ROOT/out/download")" 127.0.0.1

if [ -z "$DISPLAY" ]; then
  export DISPLAY=:77
  if ! xdpyinfo >/dev/null 2>&1; then
    Xvfb :77 -screen 0 1280x900x24 >/dev/null 2>&1 &
    sleep 2
    openbox >/dev/null 2>&1 &
    trayer --edge bottom --align right --widthtype pixel --width 120 --heighttype pixel --height 28 >/dev/null 2>&1 &
    sleep 1
  fi
  echo "desktop on DISPLAY=:77 (screenshot: import -display :77 -window root shot.png)"
fi

case "$1" in
  fpslogviewer) cd FPSLogViewer/bin/Debug && exec mono FPSLogViewer.exe ;;
  netiupdater) cd NetIUpdater/bin/Debug && exec mono NetIUpdater.exe ;;
  *) echo "usage: bash run.sh fpslogviewer|netiupdater"; exit 2 ;;
esac
