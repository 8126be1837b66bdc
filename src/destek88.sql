-- Destek88: the support database that holds each program's published version.
CREATE DATABASE IF NOT EXISTS destek88;
USE destek88;
CREATE TABLE IF NOT EXISTS ayarlar (
  Guncelleme VARCHAR(32),
  AnonsYonetim VARCHAR(32),
  AnonsTerminali VARCHAR(32)
);
CREATE USER IF NOT EXISTS 'guncelleme'@'localhost' IDENTIFIED BY 'guncelleme';
GRANT SELECT ON destek88.* TO 'guncelleme'@'localhost';
