#!/usr/bin/env bash
# Stand-in for SQL Server: starts MariaDB when it is not running and loads catalog.sql (the
# catalog views SqlSchema reads) and sample.sql (the sample database and its login). Safe to run
# again: both files replace what they made before.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
if ! mysqladmin ping >/dev/null 2>&1; then
    service mariadb start >/dev/null
    for _ in $(seq 1 30); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql < "$here/catalog.sql"
mysql < "$here/sample.sql"
echo "SQL Server stand-in ready: Server=localhost;Database=BackEndSample;User Id=backend;Password=backend;"
