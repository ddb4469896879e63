#!/bin/bash
# Starts the web client on http://127.0.0.1:PORT/ (default 8088) as IIS serves it on Windows: Mono's ASP.NET in
# fastcgi-mono-server4 behind nginx with its own small config, both from Debian
# (apt-get install -y mono-fastcgi-server4 nginx-light). The site folder (default WebClient/site) gets its bin/
# from the build output (default out/). The service (scripts/start-service.sh) must be running: the site reaches it
# at the server and port of the site's ClientSettings.xml (localhost:8880 as given).
#
#   scripts/start-web.sh [--port N] [--fastcgi-port M] [--site DIR] [--foreground] [OUTDIR]
#                                         start; the logon page is http://127.0.0.1:N/Logon.aspx
#   scripts/start-web.sh --stop [--port N]   stop the site started here on that port
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
SITE="$HERE/../WebClient/site"
OUT="$HERE/../out"
PORT=8088
FCGI_PORT=9091
FOREGROUND=0
STOP=0
while [ $# -gt 0 ]; do
    case "$1" in
        --port) PORT="$2"; shift ;;
        --fastcgi-port) FCGI_PORT="$2"; shift ;;
        --site) SITE="$2"; shift ;;
        --foreground) FOREGROUND=1 ;;
        --stop) STOP=1 ;;
        *) OUT="$1" ;;
    esac
    shift
done
RUN=/tmp/adnm-web-$PORT

stop() {
    for p in nginx fastcgi; do
        pid=$(cat "$RUN/$p.pid" 2>/dev/null || true)
        if [ -n "$pid" ] && kill -0 "$pid" 2>/dev/null; then
            kill "$pid"
            echo "Stopped $p ($pid)."
        fi
        rm -f "$RUN/$p.pid"
    done
}
if [ "$STOP" = 1 ]; then stop; exit 0; fi

SITE="$(cd "$SITE" && pwd)"
OUT="$(cd "$OUT" && pwd)"
mkdir -p "$SITE/bin" "$SITE/App_Data" "$RUN"
for a in WebClient CommonLib GeneralLib IADManager AjaxControlToolkit ICSharpCode.SharpZipLib \
         Microsoft.ReportViewer.WinForms Microsoft.Web.Administration; do
    cp "$OUT/$a.dll" "$SITE/bin/"
done

cat >"$RUN/nginx.conf" <<CONF
daemon off;
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
    access_log $RUN/nginx-access.log;
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi;
    proxy_temp_path $RUN/proxy;
    uwsgi_temp_path $RUN/uwsgi;
    scgi_temp_path $RUN/scgi;
    include /etc/nginx/mime.types;
    client_max_body_size 10m;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location ~ ^/(bin|App_Data)/ { deny all; }
        location ~ \.(css|js|svg)\$ { }
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_index Default.aspx;
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
        }
    }
}
CONF

stop >/dev/null
setsid nohup fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI_PORT \
    >"$RUN/fastcgi.log" 2>&1 </dev/null &
echo $! >"$RUN/fastcgi.pid"
if [ "$FOREGROUND" = 1 ]; then
    trap stop EXIT
    nginx -c "$RUN/nginx.conf"
    exit 0
fi
setsid nohup nginx -c "$RUN/nginx.conf" >"$RUN/nginx.log" 2>&1 </dev/null &
# Any answer from ASP.NET (the logon redirect of Home.aspx) tells the site is up.
for i in $(seq 1 60); do
    code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$PORT/Home.aspx" || true)
    [ "$code" = 302 ] && { echo "The web client answers on http://127.0.0.1:$PORT/Logon.aspx (fastcgi $(cat "$RUN/fastcgi.pid"), nginx $(cat "$RUN/nginx.pid"))."; exit 0; }
    sleep 1
done
echo "The web client does not answer on port $PORT; see $RUN/fastcgi.log and $RUN/nginx-error.log" >&2
exit 1
