#!/bin/bash
# Starts the service program SELNELIAService.exe (the WCF net.tcp endpoint net.tcp://localhost:PORT/AdMgmt behind the
# web client) as its users' machines run it, as a service: Mono's mono-service on the built exe (needs mono-complete).
#
#   scripts/start-service.sh [--port N] [--foreground] [OUTDIR]   start (OUTDIR: the build output, default out/)
#   scripts/start-service.sh --stop [OUTDIR]                        stop the service started here
#
# The service reads its port from OUTDIR/Configurations/ServiceSettings.xml. On Windows the desktop program (at its
# start) or the installer writes that file while installing the Windows service; here, where there is no service
# control manager, their install stops before writing it, so a first start writes it through CommonLib's own
# ServiceSettings (port 8880, the web client's default, or --port N, which also changes an existing file).
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
OUT="$HERE/../out"
PORT=
FOREGROUND=0
STOP=0
while [ $# -gt 0 ]; do
    case "$1" in
        --port) PORT="$2"; shift ;;
        --foreground) FOREGROUND=1 ;;
        --stop) STOP=1 ;;
        *) OUT="$1" ;;
    esac
    shift
done
OUT="$(cd "$OUT" && pwd)"
LOCK="$OUT/SELNELIAService.lock"
SETTINGS="$OUT/Configurations/ServiceSettings.xml"

if [ "$STOP" = 1 ]; then
    if [ -f "$LOCK" ] && kill -0 "$(cat "$LOCK")" 2>/dev/null; then
        kill "$(cat "$LOCK")"
        echo "Stopped SELNELIAService ($(cat "$LOCK"))."
    fi
    rm -f "$LOCK"
    exit 0
fi

if [ -n "$PORT" ] || [ ! -f "$SETTINGS" ]; then
    mkdir -p "$OUT/Configurations"
    csharp -r:"$OUT/GeneralLib.dll" -r:"$OUT/CommonLib.dll" -r:System.Xml.Linq -e \
        "new CommonLib.ServiceSettings { TcpPort = ${PORT:-8880}, InstalledDate = DateTime.Now }.Save(\"$SETTINGS\");"
fi
PORT=$(sed -n 's:.*<port>\([0-9]*\)</port>.*:\1:p' "$SETTINGS")

cd "$OUT"
if [ "$FOREGROUND" = 1 ]; then
    exec mono-service --debug -l:"$LOCK" -d:"$OUT" SELNELIAService.exe
fi
mono-service -l:"$LOCK" -d:"$OUT" SELNELIAService.exe
for i in $(seq 1 30); do
    (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && { echo "SELNELIAService listens on net.tcp://localhost:$PORT/AdMgmt (pid $(cat "$LOCK"))."; exit 0; }
    sleep 1
done
echo "SELNELIAService does not listen on port $PORT" >&2
exit 1
