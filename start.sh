#!/bin/bash
# Builds the web application and serves it on 127.0.0.1:PORT (first argument, else $PORT, else
# 8080) through nginx, with fastcgi-mono-server4 on PORT+1. Ctrl+C stops both.
set -e
PORT=${1:-${PORT:-8080}}
ROOT=$(cd "$(dirname "$0")" && pwd)
WEB=$ROOT/KowledgeBase.Web.UI
dotnet build "$WEB/KowledgeBase.Web.UI.csproj" -nologo -v q
RUN=$(mktemp -d)
mkdir -p "$WEB/App_Data"
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi;
    proxy_temp_path $RUN/proxy;
    uwsgi_temp_path $RUN/uwsgi;
    scgi_temp_path $RUN/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $WEB;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_index Default.aspx;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$((PORT + 1));
        }
    }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$RUN"' EXIT
trap 'exit 0' INT TERM
cd "$WEB"
fastcgi-mono-server4 /applications=/:"$WEB" /socket=tcp:127.0.0.1:$((PORT + 1)) &
nginx -c "$RUN/nginx.conf" &
echo "Serving http://127.0.0.1:$PORT/"
wait
