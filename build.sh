#!/usr/bin/env bash
# Builds the whole solution and runs every test project (WinForms tests need an X display: xvfb-run).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Enterprise.slnx -nologo -v q
# Tests that need the internet or a Windows drive (C:\) stay out of the default run (see README).
EXTERNOS="Category!=Externo"
for t in TesteCertificado TesteCompactarDesconpactar TesteEmail Testes_ZenlenexXml; do
  EXTERNOS="$EXTERNOS&FullyQualifiedName!~TorleRix.Testes.Testes.$t"
done
rm -rf TestResults
xvfb-run -a -s "-screen 0 1024x768x24" dotnet test Enterprise.slnx --no-build -nologo \
  --filter "${TEST_FILTER:-$EXTERNOS}" --logger trx --results-directory TestResults "$@"
