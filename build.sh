#!/usr/bin/env bash
# Builds the whole solution and runs every test project (WinForms tests need an X display: xvfb-run).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Enterprise.slnx -nologo -v q
rm -rf TestResults
xvfb-run -a -s "-screen 0 1024x768x24" dotnet test Enterprise.slnx --no-build -nologo \
  --filter "${TEST_FILTER:-Category!=Externo}" --logger trx --results-directory TestResults "$@"
