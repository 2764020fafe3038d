#!/usr/bin/env bash
# Builds the solution, starts the stand-ins of stubs/RemoteServices on this machine unless they already answer, then runs every test.
set -eu
cd "$(dirname "$0")/.."
dotnet build ReconciliationPro.slnx
(exec 3<>/dev/tcp/127.0.0.1/5100) 2>/dev/null || {
  dotnet stubs/RemoteServices/bin/Debug/net10.0/RemoteServices.dll --urls http://127.0.0.1:5100 > remote-services.log 2>&1 &
  trap "kill $!" EXIT; }
for _ in $(seq 60); do (exec 3<>/dev/tcp/127.0.0.1/5100) 2>/dev/null && break; sleep 1; done
dotnet test ReconciliationPro.slnx --no-build
