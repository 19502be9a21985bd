#!/usr/bin/env bash
# Starts the uploader on this machine: loads the databases, builds, and runs the window under Mono.
set -euo pipefail
cd "$(dirname "$0")"
bash ./setup-db.sh
dotnet build ExcelUploader.slnx -v q
export MONO_IOMAP=all USERPROFILE="${USERPROFILE:-$HOME}"
exec mono Excel_Uploader/bin/Debug/net48/Excel_Uploader.exe
