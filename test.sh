#!/usr/bin/env bash
# Builds the solution and runs the tests under Mono and Xvfb, against the tests' own user and
# private database that setup-db.sh loads. The test run's home and profile are tests/profile,
# where setup-db.sh wrote the tests' settings and where their exports go; the build keeps this
# user's home and package cache.
set -euo pipefail
cd "$(dirname "$0")"
profile="$PWD/tests/profile"
export MONO_IOMAP=all
xvfb-run -a dotnet test ExcelUploader.slnx -e HOME="$profile" -e USERPROFILE="$profile"
