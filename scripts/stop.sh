#!/usr/bin/env bash
# Detiene lo que scripts/start.sh arranco (PostgreSQL sigue corriendo).
cd "$(dirname "$0")/.."
[ -f run/nginx.pid ] && kill "$(cat run/nginx.pid)" 2>/dev/null
for p in fastcgi paypal sqlserver; do
  [ -f run/$p.pid ] && kill "$(cat run/$p.pid)" 2>/dev/null
  rm -f run/$p.pid
done
true
