#!/bin/bash
# Velsavex BTS: build, database, site and tests (see README.md).
#   bash run.sh start   build, start MariaDB (creating the database when absent), serve the site on 127.0.0.1:8080
#   bash run.sh stop    stop the site
#   bash run.sh test    build, load a fresh database, start the site, run all tests, stop the site
set -e
cd "$(dirname "$0")"
root=$PWD
web=$root/Velsavex.BTS

build() {
    dotnet build Velsavex.BTS/Velsavex.BTS.csproj
    dotnet build tests/Velsavex.BTS.Tests.csproj
}

database() {
    service mariadb start
    if [ "$1" = fresh ] || ! mysql -e "USE VelsavexBTS" 2>/dev/null; then
        mysql --default-character-set=utf8mb4 < "$web/db/VelsavexBTS.sql"
    fi
}

stop() {
    nginx -p "$web" -c "$web/nginx.conf" -s stop 2>/dev/null || true
    pkill -f "fastcgi-mono-server4.exe /applications=/:$web/src" || true
    sleep 1
}

serve() {
    stop
    nohup fastcgi-mono-server4 "/applications=/:$web/src" /socket=tcp:127.0.0.1:9053 > /tmp/velsavexbts-fastcgi.log 2>&1 &
    nginx -p "$web" -c "$web/nginx.conf"
    # pages compile on their first request: allow minutes
    for i in $(seq 1 60); do
        if curl -sf -o /dev/null --max-time 120 http://127.0.0.1:8080/Default.aspx; then
            echo "serving http://127.0.0.1:8080/"
            return 0
        fi
        sleep 2
    done
    echo "the site did not start: see /tmp/velsavexbts-fastcgi.log" >&2
    return 1
}

case "$1" in
    start) build; database; serve ;;
    stop) stop ;;
    test)
        build
        database fresh
        serve
        status=0
        dotnet test tests/Velsavex.BTS.Tests.csproj --no-build || status=$?
        stop
        exit $status ;;
    *) echo "usage: bash run.sh start|stop|test" >&2; exit 2 ;;
esac
