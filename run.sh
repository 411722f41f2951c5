#!/usr/bin/env bash
# ./run.sh test  : builds, starts the site, runs the tests against it and stops it again (non-zero when a test fails).
# ./run.sh start : builds and serves the site on http://127.0.0.1:8080/ until stopped with Ctrl-C.
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD

missing=""
for package in mono-devel mono-fastcgi-server4 nginx-light postgresql libmono-microsoft-web-infrastructure1.0-cil; do
    dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi

service postgresql start >/dev/null
database() { runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 "$@"; }
if [ "${1:-}" = test ]; then
    database -c 'DROP DATABASE IF EXISTS "onlineShoppingStore"'
fi
database -c "DO \$\$ BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'onlineShoppingStore') THEN
    CREATE ROLE \"onlineShoppingStore\" LOGIN PASSWORD 'onlineShoppingStore'; END IF; END \$\$"
if [ -z "$(database -tAc "SELECT 1 FROM pg_database WHERE datname = 'onlineShoppingStore'")" ]; then
    database -c 'CREATE DATABASE "onlineShoppingStore" OWNER "onlineShoppingStore"'
fi
PGPASSWORD=onlineShoppingStore PGOPTIONS=--client-min-messages=warning psql -q -h 127.0.0.1 -U onlineShoppingStore onlineShoppingStore -f src/App_Data/schema.sql

dotnet build src/onlineShoppingStore.csproj -nologo -v q

mkdir -p obj
cat > obj/nginx.conf <<CONF
user www-data;
pid $root/obj/nginx.pid;
error_log $root/obj/nginx.log;
events {}
http {
    access_log off;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:8080;
        root $root/src;
        location / {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
CONF
(cd src && exec fastcgi-mono-server4 /applications=/:. /socket=tcp:127.0.0.1:9000 >"$root/obj/mono.log" 2>&1) &
mono=$!
nginx -c "$root/obj/nginx.conf"
trap 'kill $mono; nginx -c "$root/obj/nginx.conf" -s stop 2>/dev/null' EXIT
for i in $(seq 120); do
    curl -sf -o /dev/null http://127.0.0.1:8080/ && break
    sleep 1
done

if [ "${1:-}" = test ]; then
    dotnet test tests -nologo
else
    echo "Serving http://127.0.0.1:8080/ (Ctrl-C stops it)"
    wait $mono
fi
