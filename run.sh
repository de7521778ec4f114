#!/bin/bash
# Installs and starts what the site needs; README.md tells how
set -e
cd "$(dirname "$0")"
pkgs="mono-complete libmono-system-web-mvc3.0-cil mariadb-server mono-fastcgi-server4 nginx"
dpkg -s $pkgs &>/dev/null || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $pkgs; }
d=/tmp/testprocedures
if ! mariadb -S $d.sock -e "" 2>/dev/null; then
	rm -rf $d && mariadb-install-db --user=root --datadir=$d --auth-root-authentication-method=normal >/dev/null
	mariadbd --user=root --datadir=$d --socket=$d.sock --bind-address=127.0.0.1 \
		--lower_case_table_names=1 --old_mode=UTF8_IS_UTF8MB3,NO_NULL_COLLATION_IDS &>/dev/null &
	until mariadb -S $d.sock -e "CREATE DATABASE TestProcedures" 2>/dev/null; do sleep 1; done
	mariadb -S $d.sock TestProcedures < src/TestProcedures/schema.sql
fi
if [ "$1" = test ]; then exec dotnet test tests; fi
dotnet build src/TestProcedures
fastcgi-mono-server4 --applications=/:$PWD/src/TestProcedures --socket=tcp:127.0.0.1:9000 &
exec nginx -c $PWD/nginx.conf
