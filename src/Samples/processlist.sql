-- 接続中のスレッドを表示する
SHOW PROCESSLIST;
