#!/bin/bash
# Builds everything and runs the tests: the test domain (Samba's AD DC) and the local SMTP server are started for them
# and stopped afterwards. WinForms tests need DISPLAY (an Xvfb display: .ci/run starts one).
set -e
cd "$(dirname "$0")/.."
dotnet build ADNetworkManager.slnx
bash scripts/test-domain.sh tests/bin out
. /tmp/adnm-test-domain/domain.env
bash scripts/start-smtp.sh
trap 'bash scripts/start-smtp.sh --stop >/dev/null; bash scripts/test-domain.sh --stop >/dev/null' EXIT
dotnet test ADNetworkManager.slnx --no-build
