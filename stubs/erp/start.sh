#!/usr/bin/env bash
# ERP stand-in: installs MariaDB from Debian's packages if missing, starts it on this machine and loads
# schema.sql (the WFL_REQUISITIONS table and the WFL_REQUISITIONS_UPDATE procedure) afresh.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mariadbd >/dev/null; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi
mariadb-admin ping >/dev/null 2>&1 || service mariadb start >/dev/null
mariadb < schema.sql
