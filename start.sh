#!/usr/bin/env bash
# Installs what is missing, prepares the database, builds POSMySQL into src/Bin and serves
# MaterialByShopEdit.aspx on 127.0.0.1:8080 (nginx in front of fastcgi-mono-server4).
set -eu
cd "$(dirname "$0")"

missing=""
for package in mono-fastcgi-server4 nginx mariadb-server curl; do
    dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

service mariadb start
mysql -e "create database if not exists backoffice character set utf8mb4;
          create user if not exists 'backoffice'@'%' identified by 'backoffice';
          grant all on backoffice.* to 'backoffice'@'%';"
mysql backoffice < db/schema.sql

dotnet build lib

mkdir -p .run
fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=tcp:127.0.0.1:9000 &
echo "Open http://127.0.0.1:8080/MaterialByShopEdit.aspx?KeyID=1"
exec nginx -p "$PWD/" -c host/nginx.conf
