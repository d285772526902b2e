#!/bin/bash
# The start command: builds the site, starts PostgreSQL (creating the databases that the site's
# Web.config names when missing) and serves the site with nginx and mono-fastcgi-server4 at
# http://127.0.0.1:PORT/ until stopped.   Usage: ./start.sh [PORT [SITE_DIR]]
# PORT defaults to 8080; SITE_DIR, a built copy of src/, defaults to src/.
set -e
cd "$(dirname "$0")"
port=${1:-8080}
site=$(realpath "${2:-src}")
dotnet build src/veldaza.csproj -nologo -v q
pg_ctlcluster 15 main start 2>/dev/null || pg_ctlcluster 15 main status >/dev/null
su postgres -c "psql -qc \"select 1 from pg_roles where rolname='veldaza'\" -At" | grep -q 1 ||
	su postgres -c "psql -qc \"create role veldaza login password 'veldaza'\""
# Each ConnCMS / ConnSCIC database gets db/cms.sql / db/scic.sql and the SQL Server stand-in.
sed -n 's/.*key="Conn\([A-Z]*\)".*Database=\([a-z_]*\).*/\1 \2/p' "$site/Web.config" | while read key db; do
	if ! su postgres -c "psql -Atc \"select 1 from pg_database where datname='$db'\"" | grep -q 1; then
		su postgres -c "createdb -O veldaza $db"
		PGPASSWORD=veldaza psql -q -h 127.0.0.1 -U veldaza -d "$db" -v ON_ERROR_STOP=1 \
			-f "db/${key,,}.sql" -f stubs/sqlserver.sql
	fi
done
run=/tmp/veldaza-$port
mkdir -p "$run"
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log stderr;
events {}
http {
	access_log off;
	client_body_buffer_size 1m;
	server {
		listen 127.0.0.1:$port;
		root $site;
		# Mono sends no charset with its pages, which are UTF-8.
		charset utf-8;
		# The site names its WebUI folder also as webui; the file system tells the two apart.
		rewrite ^/webui/(.*)$ /WebUI/\$1;
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_param PATH_INFO "";
			fastcgi_pass 127.0.0.1:$((port + 1000));
		}
	}
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1000)) &
trap "kill $! 2>/dev/null" EXIT
nginx -c "$run/nginx.conf"
