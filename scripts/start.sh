#!/usr/bin/env bash
# Compila y arranca el sitio en http://127.0.0.1:8080/ con PostgreSQL, el sustituto de SQL Server,
# el de PayPal y el feed del blog; vuelve cuando el sitio responde. scripts/stop.sh lo detiene.
set -euo pipefail
cd "$(dirname "$0")/.."
RAIZ=$(pwd)
RUN=$RAIZ/run
mkdir -p "$RUN/tmp"

dotnet build src/MiraTro.csproj -nologo -v q
dotnet build stubs/SqlServer -nologo -v q -o "$RUN/SqlServer"
dotnet build stubs/PayPal -nologo -v q -o "$RUN/PayPal"

pg_ctlcluster 15 main start 2>/dev/null || true
until su postgres -c "pg_isready -q"; do sleep 1; done
if [ -z "$(su postgres -c "psql -tAc \"select 1 from pg_database where datname='miratro'\"")" ]; then
  su postgres -c "psql -q -c \"drop role if exists miratro\" -c \"create role miratro login password 'miratro'\""
  su postgres -c "createdb -O miratro miratro"
  for f in db/*.sql; do
    PGPASSWORD=miratro psql -q -h 127.0.0.1 -U miratro -d miratro -v ON_ERROR_STOP=1 -f "$f"
  done
fi

setsid nohup dotnet "$RUN/SqlServer/SqlServer.dll" > "$RUN/sqlserver.log" 2>&1 &
echo $! > "$RUN/sqlserver.pid"
setsid nohup dotnet "$RUN/PayPal/PayPal.dll" > "$RUN/paypal.log" 2>&1 &
echo $! > "$RUN/paypal.pid"
setsid nohup fastcgi-mono-server4 /applications=/:"$RAIZ/src" /socket=tcp:127.0.0.1:9000 > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
sed -e "s#@RAIZ@#$RAIZ#g" -e "s#@RUN@#$RUN#g" scripts/nginx.conf > "$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf"

for i in $(seq 1 120); do
  if curl -sf -o /dev/null http://127.0.0.1:8080/Contact.aspx; then
    echo "Sitio en http://127.0.0.1:8080/"
    exit 0
  fi
  sleep 1
done
echo "El sitio no responde; ver $RUN/*.log" >&2
exit 1
