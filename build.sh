#!/bin/bash
# Builds everything: the native stand-ins in stubs/native (into out/native) and the solution.
set -e
cd "$(dirname "$0")"
if [ -f stubs/native/Makefile ]; then make -s -C stubs/native OUT="$PWD/out/native"; fi
dotnet build Client.slnx -nologo -v q "$@"
