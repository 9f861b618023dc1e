#!/bin/bash
# Builds everything, then runs all the tests under Xvfb (forms need a display).
set -e
cd "$(dirname "$0")"
bash build.sh
export LD_LIBRARY_PATH="$PWD/out/native${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export MONO_IOMAP=all
export MONO_REGISTRY_PATH="$(mktemp -d)"
xvfb-run -a dotnet test tests/Tests.csproj --no-build -nologo "$@"
