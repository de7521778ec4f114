#!/bin/bash
# Installs what the site needs, starts MariaDB with the schema, then tests ("test") or serves the site
set -e
cd "$(dirname "$0")"
pkgs="mono-complete libmono-system-web-mvc3.0-cil mariadb-server mono-fastcgi-server4 nginx"
dpkg -s $pkgs >/dev/null 2>&1 || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $pkgs; }
db="mariadb -S /tmp/testprocedures.sock"
if ! $db -e "" 2>/dev/null; then
	rm -rf /tmp/testprocedures
	mariadb-install-db --user=root --datadir=/tmp/testprocedures --auth-root-authentication-method=normal >/dev/null
	mariadbd --user=root --datadir=/tmp/testprocedures --socket=/tmp/testprocedures.sock --bind-address=127.0.0.1 \
		--lower_case_table_names=1 --old_mode=UTF8_IS_UTF8MB3,NO_NULL_COLLATION_IDS &>/dev/null &
	until $db -e "CREATE DATABASE TestProcedures" 2>/dev/null; do sleep 1; done
	$db TestProcedures < src/TestProcedures/schema.sql
fi
if [ "$1" = test ]; then exec dotnet test tests; fi
dotnet build src/TestProcedures
fastcgi-mono-server4 --applications=/:$PWD/src/TestProcedures --socket=tcp:127.0.0.1:9000 &
exec nginx -c $PWD/nginx.conf
