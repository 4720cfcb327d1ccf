-- 文字コードの設定を表示する
SHOW VARIABLES LIKE 'character_set%';
