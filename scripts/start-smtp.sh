#!/bin/bash
# A local SMTP server for the service's schedule mails (Debian package python3-aiosmtpd): it listens on 127.0.0.1:PORT
# and stores every message it receives in the maildir DIR (DIR/new/<one file per mail>).
#
#   scripts/start-smtp.sh [--port N] [DIR]     start (default port 2525, DIR /tmp/adnm-mail)
#   scripts/start-smtp.sh --stop [DIR]         stop the server started here
#
# The service sends through the host and port of Configurations/MailConfiguration.xml (saved through the clients'
# mail settings or the SaveSettings operation): host 127.0.0.1, port 2525, SSL off.
set -e
PORT=2525
DIR=/tmp/adnm-mail
STOP=0
while [ $# -gt 0 ]; do
    case "$1" in
        --port) PORT="$2"; shift ;;
        --stop) STOP=1 ;;
        *) DIR="$1" ;;
    esac
    shift
done
mkdir -p "$DIR/new" "$DIR/cur" "$DIR/tmp"
if [ "$STOP" = 1 ]; then
    [ -f "$DIR/smtp.pid" ] && kill "$(cat "$DIR/smtp.pid")" 2>/dev/null && echo "Stopped the SMTP server ($(cat "$DIR/smtp.pid"))."
    rm -f "$DIR/smtp.pid"
    exit 0
fi
setsid nohup /usr/bin/python3 -m aiosmtpd -n -l "127.0.0.1:$PORT" -c aiosmtpd.handlers.Mailbox "$DIR" >"$DIR/smtp.log" 2>&1 </dev/null &
echo $! >"$DIR/smtp.pid"
for i in $(seq 1 20); do
    (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && { echo "SMTP on 127.0.0.1:$PORT, mails in $DIR/new (pid $(cat "$DIR/smtp.pid"))."; exit 0; }
    sleep 0.5
done
cat "$DIR/smtp.log" >&2
exit 1
