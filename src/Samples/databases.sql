-- データベースの一覧を表示する
SHOW DATABASES;
