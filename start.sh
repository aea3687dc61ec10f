#!/usr/bin/env bash
# Builds the site, creates its database when missing, and serves http://127.0.0.1:8080/many.aspx
# with fastcgi-mono-server4 behind nginx until Ctrl-C or SIGTERM.
set -e
cd "$(dirname "$0")"
site="$PWD/ManyToMany.UI.Web/src"
dotnet build ManyToMany.UI.Web/ManyToManyUIWeb.csproj
mkdir -p "$site/App_Data" obj
[ -f "$site/App_Data/ManyToMany.db" ] || sqlite3 "$site/App_Data/ManyToMany.db" < ManyToMany.Model/src/ManyToManyModel.sql
trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap 'exit 0' INT TERM
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c nginx.conf &
wait
