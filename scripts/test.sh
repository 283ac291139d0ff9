#!/usr/bin/env bash
# Compila, arranca el sitio y corre todas las pruebas contra el (tests/), luego lo detiene.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/stop.sh
bash scripts/start.sh
trap 'bash scripts/stop.sh' EXIT
set +e
dotnet test tests --nologo 2>&1 | tee run/test.log
resultado=${PIPESTATUS[0]}
sed -nE 's/.*Failed: +([0-9]+), Passed: +([0-9]+), Skipped: +([0-9]+).*/\2 passed, \1 failed, \3 skipped/p' run/test.log
exit $resultado
