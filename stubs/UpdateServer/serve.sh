#!/bin/bash
# STAND-IN for the product's update server, which is not part of this project: the folder
# stubs/UpdateServer/Windows, laid out as the updater asks (Windows/<Layer2>/<Layer3>/<Layer4>/
# <Layer5>/UpgradeHistory.info, release notes and installers), is copied to out/update-server with
# the installer stand-in (stubs/Installer) under each versioned name the history lists, and served
# on 127.0.0.1 by python3's static HTTP server (port 80, ClassDefine.HTTP_SERVER_PORT_NO) and, for
# the setup dialog's connection test, by Debian's pyftpdlib (port 21, anonymous, read-only).
# Ctrl+C stops both.  Usage: bash stubs/UpdateServer/serve.sh
set -e
cd "$(dirname "$0")/../.."
[ -f stubs/Installer/bin/Debug/Installer.exe ] || bash build.sh >/dev/null
rm -rf out/update-server
mkdir -p out/update-server
cp -r stubs/UpdateServer/Windows out/update-server/
find out/update-server -name UpgradeHistory.info | while read -r info; do
  cut -d, -f6 "$info" | while read -r setup; do
    cp stubs/Installer/bin/Debug/Installer.exe "$(dirname "$info")/$setup"
  done
done
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 21 -d out/update-server &
FTP=$!
trap 'kill $FTP 2>/dev/null' EXIT
python3 -m http.server 80 --bind 127.0.0.1 --directory out/update-server
