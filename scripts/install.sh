#!/usr/bin/env bash
# Instala lo que el sitio necesita en una maquina limpia: Mono, su servidor FastCGI, nginx, PostgreSQL,
# y jQuery y Bootstrap desde npm.
set -euo pipefail
cd "$(dirname "$0")/.."
export DEBIAN_FRONTEND=noninteractive
apt-get update -q
apt-get install -y -q mono-complete mono-fastcgi-server4 nginx postgresql
npm install --no-package-lock --no-audit --no-fund
