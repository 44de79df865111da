#!/usr/bin/env bash
# Starts the site on 127.0.0.1: installs what the machine lacks, starts MariaDB with db/schema.sql loaded anew,
# builds, and serves the site through fastcgi-mono-server4 behind nginx.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8080}
if ! (command -v fastcgi-mono-server4 && command -v mcs && command -v mariadbd && command -v nginx) >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends mariadb-server mono-fastcgi-server4 mono-mcs nginx
fi
if ! mariadb -e 'SELECT 1' >/dev/null 2>&1; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    mariadbd --user=mysql --bind-address=127.0.0.1 >/tmp/modifyuser-mariadb.log 2>&1 &
    for i in $(seq 60); do mariadb -e 'SELECT 1' >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb -e "SET GLOBAL sql_mode = 'STRICT_TRANS_TABLES,NO_BACKSLASH_ESCAPES'"
mariadb < db/schema.sql
dotnet build ModifyUser.csproj -c Release -v q -nologo
cat > /tmp/modifyuser-nginx.conf <<NGINX
pid /tmp/modifyuser-nginx.pid;
error_log /tmp/modifyuser-nginx.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:$PORT;
        root $PWD;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
NGINX
pkill -f fastcgi-mono-server4 || true
[ -f /tmp/modifyuser-nginx.pid ] && nginx -c /tmp/modifyuser-nginx.conf -s stop 2>/dev/null || true
sleep 1
nohup fastcgi-mono-server4 /applications=/:"$PWD" /socket=tcp:127.0.0.1:9000 >/tmp/modifyuser-fastcgi.log 2>&1 &
nginx -c /tmp/modifyuser-nginx.conf
URL="http://127.0.0.1:$PORT/stubs/SignIn.aspx"
for i in $(seq 60); do curl -sf -o /dev/null "$URL" && break; sleep 2; done
curl -sf -o /dev/null "$URL"
echo "Sign in at $URL"
