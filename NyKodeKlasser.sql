-- Gives each sample diagnosis one of the sample KPO classes (NANDA.KlasseNavn), which no loader writes.
-- Run after both loaders: sqlite3 "$SQL_DATA_DIR/NyKode.mdf" < NyKodeKlasser.sql
UPDATE NANDA SET KlasseNavn = 'Fysisk velvære' WHERE Kode = 132;   -- Akutt smerte
UPDATE NANDA SET KlasseNavn = 'Risikohåndtering' WHERE Kode = 155; -- Risiko for fall
UPDATE NANDA SET KlasseNavn = 'Ernæring' WHERE Kode = 2;           -- Ubalansert ernæring
UPDATE NANDA SET KlasseNavn = 'Fysisk velvære' WHERE Kode = 198;   -- Søvnforstyrrelse
