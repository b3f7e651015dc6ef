#!/bin/bash
# Serves the site on 127.0.0.1:8080: starts MariaDB if it is not running, applies the schema and the
# old_mode that MySql.Data needs, builds, and starts fastcgi-mono-server4 behind nginx.
set -e
cd "$(dirname "$0")"
site=$PWD/src/MyMovieStore
mysqladmin ping >/dev/null 2>&1 || service mariadb start
mysql < "$site/App_Data/MovieStoreDB.sql"
mysql -e "SET GLOBAL old_mode='UTF8_IS_UTF8MB3,NO_NULL_COLLATION_IDS'"
dotnet build "$site"
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 > /tmp/moviestore-mono.log 2>&1 &
echo $! > /tmp/moviestore-mono.pid
nginx -c "$PWD/nginx.conf"
for i in $(seq 120); do curl -sf -o /dev/null 127.0.0.1:8080/movie/UserLogin && break; sleep 1; done
echo "Serving http://127.0.0.1:8080/movie/home"
