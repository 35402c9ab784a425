# Functions shared by start.sh and test.sh (sourced): packages, MariaDB, fastcgi-mono-server4 + nginx.
PACKAGES="mono-devel mono-fastcgi-server4 nginx-light mariadb-server libgdiplus fonts-dejavu-core fonts-liberation"

install_packages() {
    local missing=""
    for p in $PACKAGES; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
    if [ -n "$missing" ]; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
    fi
}

# start_db NAME USER PASSWORD: starts MariaDB if it is down, makes the database and its user if missing
start_db() {
    if ! mysqladmin ping >/dev/null 2>&1; then
        (service mariadb start || (mysqld_safe >/dev/null 2>&1 &)) >/dev/null 2>&1
        for i in $(seq 30); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
    fi
    mysql -e "create database if not exists \`$1\` character set utf8mb4;
      create user if not exists '$2'@'localhost' identified by '$3';
      create user if not exists '$2'@'127.0.0.1' identified by '$3';
      grant all on \`$1\`.* to '$2'@'localhost'; grant all on \`$1\`.* to '$2'@'127.0.0.1';"
}

# serve SITE PORT RUN: fastcgi-mono-server4 on PORT+1000 and nginx on PORT, both on 127.0.0.1
serve() {
    local site; site="$(cd "$1" && pwd)"; local port="$2" run="$3"; local fcgi=$((port + 1000))
    mkdir -p "$run/tmp"
    cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 256; }
http {
    access_log off;
    client_body_temp_path $run/tmp/body; fastcgi_temp_path $run/tmp/fastcgi;
    proxy_temp_path $run/tmp/proxy; uwsgi_temp_path $run/tmp/uwsgi; scgi_temp_path $run/tmp/scgi;
    client_max_body_size 20m;
    include /etc/nginx/mime.types;
    server {
        listen 127.0.0.1:$port;
        root $site;
        index index.html Default.aspx;
        location ~* \.(gif|jpg|jpeg|png|css|js|html|htm|ico)$ { try_files \$uri @mono; }
        location / { try_files /nonexistent @mono; }
        location @mono {
            fastcgi_pass 127.0.0.1:$fcgi;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_read_timeout 600s;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
    # the installer rewrites web.config while its request runs: watching files would unload the site mid-install
    MONO_MANAGED_WATCHER=disabled fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi > "$run/mono.log" 2>&1 &
    echo $! > "$run/mono.pid"
    nginx -c "$run/nginx.conf"
}

stop_serving() {
    [ -f "$1/nginx.pid" ] && nginx -c "$1/nginx.conf" -s stop 2>/dev/null || true
    [ -f "$1/mono.pid" ] && kill "$(cat "$1/mono.pid")" 2>/dev/null || true
    rm -f "$1/nginx.pid" "$1/mono.pid"
}
