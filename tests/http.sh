#!/bin/bash
# HTTP tests of the site as start.sh serves it; stops what it started. Last line: "N passed, N failed".
cd "$(dirname "$0")/.."
./start.sh > /tmp/moviestore-start.log 2>&1 || { cat /tmp/moviestore-start.log; exit 1; }
site=src/MyMovieStore url=127.0.0.1:8080 n=$(date +%s) tmp=$(mktemp -d)
sql() { mysql -N MovieStoreDB -e "$1"; }
to() { curl -s -b ${jar:-$tmp/jar} -c ${jar:-$tmp/jar} -o /dev/null -w '%{redirect_url}' "$@"; }
upload() { # name year genre [bytes]
    head -c ${4:-1000} /dev/urandom > $tmp/$1.mp4; echo image $1 > $tmp/$1.png
    to -F MovieName=$1 -F Released_Year=$2 -F Producer_Name=P$1 -F Genre=$3 -F Actors=A$1 \
        -F movie=@$tmp/$1.mp4 -F image=@$tmp/$1.png $url/Admin/UploadFiles
}
latest() { curl -s "$url/$1" | sed -n '/Latest/,/Upcoming/p'; }
upcoming() { curl -s "$url/$1" | sed -n '/Upcoming/,$p'; }

customer_signup() {
    echo photo > $tmp/p.png
    [ "$(to -F Name=c$n -F Email_Id=c@x -F Password=pw -F photo=@$tmp/p.png $url/movie/SaveUser)" = http://$url/movie/UserLogin ] &&
    pic=$(sql "select Profile_Pic from ClientSignUp where Name='c$n' and Password<>'pw'") && cmp -s $tmp/p.png $site$pic &&
    echo other > $tmp/p.png && to -F Name=d$n -F photo=@$tmp/p.png $url/movie/SaveUser > /dev/null && ! cmp -s $tmp/p.png $site$pic &&
    [ "$(to -F Name=e$n -F Password=pw -F 'photo=@/dev/null;filename=' $url/movie/SaveUser)" = http://$url/movie/UserLogin ]
}
customer_login() {
    [ "$(to -d "Name=c$n&Password=pw" $url/movie/login)" = http://$url/movie/home ] &&
    [ "$(to -d "Name=c$n&Password=no" $url/movie/login)" = http://$url/movie/UserSignUp ] &&
    [ "$(to -d "Name=none$n&Password=pw" $url/movie/login)" = http://$url/movie/UserSignUp ]
}
admin_signup_login() { # the first admin signs up freely; later ones only through an admin
    sql "delete from AdminSignUp"
    [ "$(to -d "Name=a$n&Email_Id=a@x&Password=pw" $url/Admin/SaveAdmin)" = http://$url/Admin/AdminLogIn_SignUp ] &&
    [ "$(sql "select Email_Id from AdminSignUp where Name='a$n' and Password<>'pw'")" = a@x ] &&
    to -d "Name=b$n&Password=pw" $url/Admin/SaveAdmin > /dev/null && [ -z "$(sql "select Id from AdminSignUp where Name='b$n'")" ] &&
    [ "$(to -d "Name=a$n&Password=no" $url/Admin/login)" = http://$url/Admin/AdminLogIn_SignUp ] &&
    [ "$(to -d "Name=none$n&Password=pw" $url/Admin/login)" = http://$url/Admin/AdminLogIn_SignUp ] &&
    [ "$(to -d "Name=a$n&Password=pw" $url/Admin/login)" = http://$url/Admin/UploadMovie ] &&
    to -d "Name=b$n&Password=pw" $url/Admin/SaveAdmin > /dev/null && [ -n "$(sql "select Id from AdminSignUp where Name='b$n'")" ]
}
upload_movie() {
    [ "$(jar=/dev/null upload x$n 2014 g)" = http://$url/Admin/AdminLogIn_SignUp ] && [ -z "$(sql "select Id from StoreMovies where MovieName='x$n'")" ] &&
    [ "$(upload m$n 2014 g$n 3000000)" = http://$url/Admin/UploadMovie ] &&
    read -r movie image actors <<< "$(sql "select path, image, Actors from StoreMovies where MovieName='m$n'")" &&
    [ $actors = Am$n ] && cmp -s $tmp/m$n.mp4 $site$movie && cmp -s $tmp/m$n.png $site$image &&
    to -F MovieName=t$n -F Released_Year=2014 -F movie=@$tmp/m$n.mp4 -F "image=@$tmp/m$n.png;filename=t.txt" $url/Admin/UploadFiles > /dev/null &&
    [ -z "$(sql "select Id from StoreMovies where MovieName='t$n'")" ]
}
delete_movie() {
    upload d$n 2014 g > /dev/null; count=$(sql "select count(*) from StoreMovies")
    jar=/dev/null to -d movieName=d$n $url/Admin/deleteAMovie > /dev/null && [ "$(sql "select count(*) from StoreMovies")" = $count ] &&
    [ "$(to -d movieName=none$n $url/Admin/deleteAMovie)" = http://$url/Admin/deleteMovie ] &&
    [ "$(sql "select count(*) from StoreMovies")" = $count ] &&
    to -d movieName=d$n $url/Admin/deleteAMovie > /dev/null && [ -z "$(sql "select Id from StoreMovies where MovieName='d$n'")" ]
}
home_lists() {
    upload y$n 2015 g$n > /dev/null; upload z$n 2016 g$n > /dev/null
    latest movie/home | grep -q ">m$n<" && ! upcoming movie/home | grep -q ">m$n<" &&
    latest movie/home | grep -q ">y$n<" && upcoming movie/home | grep -q ">y$n<" &&
    ! curl -s $url/movie/home | grep -q ">z$n<"
}
getmovie_filters() {
    upload o$n 2014 other > /dev/null
    latest "movie/getmovie?year=2014&h=g$n" > $tmp/l
    grep -q ">m$n<" $tmp/l && ! grep -q -e ">o$n<" -e ">y$n<" $tmp/l && upcoming "movie/getmovie?year=2014&h=g$n" | grep -q ">y$n<"
}
search_finds() {
    curl -s -d searchName=m$n $url/movie/searchedMovie > $tmp/s
    grep -q "m$n (2014)" $tmp/s && grep -q "Pm$n" $tmp/s && grep -q "Am$n" $tmp/s && grep -q "$(sql "select image from StoreMovies where MovieName='m$n'")" $tmp/s &&
    curl -s -d searchName=none$n $url/movie/searchedMovie | grep -q "No movie has that name"
}
watching_plays() {
    curl -s $url/movie/watchingMovie/$(sql "select Id from StoreMovies where MovieName='m$n'") | grep -q "<video src=\"$(sql "select path from StoreMovies where MovieName='m$n'")\""
}
pages_render() {
    for p in 'movie/UserSignUp name="photo"' 'movie/UserLogin action="/movie/login"' 'Admin/AdminLogIn_SignUp href="/Admin/AdminSignUp"' 'Admin/AdminSignUp action="/Admin/SaveAdmin"' 'Admin/Menu href="/Admin/deleteMovie"' \
        'Admin/UploadMovie name="image"' 'Admin/deleteMovie name="movieName"'; do
        curl -s $url/${p%% *} | grep -q "${p#* }" || { echo "no ${p#* } on ${p%% *}"; return 1; }
    done
    curl -s -X POST $url/movie/search | grep -q 'name="searchName"'
}

pass=0 fail=0
for t in customer_signup customer_login admin_signup_login upload_movie delete_movie home_lists getmovie_filters search_finds watching_plays pages_render; do
    if $t; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $t"; fi
done
kill $(cat /tmp/moviestore-mono.pid); nginx -c "$PWD/nginx.conf" -s stop 2>/dev/null; rm -r $tmp
echo "$pass passed, $fail failed"
[ $fail = 0 ]
