-- サーバーのバージョンと現在の日時を表示する
SELECT VERSION(), NOW();
