-- Stand-in for the kiosk's Access database 8de8anons.mdb: only the columns that the code reads.
CREATE TABLE TABLEGIRISCIKIS (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  TARIH DATETIME NOT NULL
);
