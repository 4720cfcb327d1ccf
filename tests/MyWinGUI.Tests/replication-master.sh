#!/usr/bin/env bash
# レプリケーションのテストのマスター: このマシンの 2 台目の MariaDB (127.0.0.1 のみ、別のポート・ソケット・データフォルダ、バイナリログあり)
# bash replication-master.sh start|stop  (ServerAdminTests と .ci/run が使う。start は動いていれば何もしない)
set -eu
dir=${MYWINGUI_MASTER_DIR:-/tmp/mywingui_master}
port=${MYWINGUI_MASTER_PORT:-3307}
sock=$dir/mysqld.sock
case "${1:-}" in
start)
  if mysqladmin --no-defaults --socket="$sock" -uroot ping >/dev/null 2>&1; then exit 0; fi
  rm -rf "$dir" && mkdir -p "$dir" && chown mysql:mysql "$dir"
  mariadb-install-db --no-defaults --user=mysql --datadir="$dir/data" >"$dir/install.log" 2>&1
  (setsid mariadbd --no-defaults --user=mysql --datadir="$dir/data" --socket="$sock" --port="$port" \
    --bind-address=127.0.0.1 --pid-file="$dir/mysqld.pid" --log-error="$dir/error.log" \
    --server-id=2 --log-bin=master-bin </dev/null >/dev/null 2>&1 &)
  for i in $(seq 1 60); do mysqladmin --no-defaults --socket="$sock" -uroot ping >/dev/null 2>&1 && break; sleep 1; done
  # マスターの管理ユーザー (テストと同じアカウント)
  mysql --no-defaults --socket="$sock" -uroot -e "DROP USER IF EXISTS ''@'localhost', ''@'$(hostname)'; CREATE USER '${MYWINGUI_TEST_USER:-tester}'@'%' IDENTIFIED BY '${MYWINGUI_TEST_PASSWORD:-pw}'; GRANT ALL ON *.* TO '${MYWINGUI_TEST_USER:-tester}'@'%' WITH GRANT OPTION;"
  ;;
stop)
  mysqladmin --no-defaults --socket="$sock" -uroot shutdown >/dev/null 2>&1 || true
  ;;
*)
  echo "usage: $0 start|stop" >&2; exit 1 ;;
esac
