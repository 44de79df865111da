#!/usr/bin/env bash
# Starts the site with a fresh database (start.sh), then runs the tests against it through HTTP.
set -euo pipefail
cd "$(dirname "$0")"
bash start.sh
dotnet test tests/Tests.csproj -nologo
