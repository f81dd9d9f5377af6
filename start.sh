#!/usr/bin/env bash
# Serves the site on 127.0.0.1: fastcgi-mono-server4 behind nginx, both stopped with this script.
# Usage: ./start.sh [web root, default src/CO2Web] [port, default 8080]
site=$(cd "${1:-$(dirname "$0")/src/CO2Web}" && pwd) || exit 1
port=${2:-8080}
dir=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$dir"' EXIT
trap 'exit 0' INT TERM
cat > "$dir/nginx.conf" <<CONF
$([ "$(id -u)" = 0 ] && echo 'user root;')
daemon off;
pid $dir/nginx.pid;
error_log $dir/error.log;
events {}
http {
    include /etc/nginx/mime.types;
    access_log off;
    client_max_body_size 20m;
    client_body_temp_path $dir/body;
    proxy_temp_path $dir/proxy;
    fastcgi_temp_path $dir/fastcgi;
    uwsgi_temp_path $dir/uwsgi;
    scgi_temp_path $dir/scgi;
    server {
        listen 127.0.0.1:$port;
        root $site;
        location ~* ^/content/images/(.*)\$ { alias $site/Content/Images/\$1; }
        location / {
            fastcgi_pass unix:$dir/fcgi.sock;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=unix:"$dir/fcgi.sock" &
nginx -c "$dir/nginx.conf" &
wait
