#!/usr/bin/env bash
# Builds the solution and runs the tests under Mono and Xvfb, against the databases that
# setup-db.sh loads.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all USERPROFILE="${USERPROFILE:-$HOME}"
xvfb-run -a dotnet test ExcelUploader.slnx
