-- Skjemaet for NyKode.mdf. Programmene leser kolonnene etter plass, så rekkefølgen må stå.
-- Lages med sqlite3: sqlite3 "$SQL_DATA_DIR/NyKode.mdf" < NyKode.sql
CREATE TABLE Domene (Nr INT PRIMARY KEY, Navn TEXT, Beskrivelse TEXT);
CREATE TABLE Klasse (Navn TEXT, DomeneNr INT);
CREATE TABLE NIC (Kode INT PRIMARY KEY, Intervensjon TEXT, KlasseNavn TEXT);
CREATE TABLE NANDA (Kode INT PRIMARY KEY, Diagnose TEXT, Definisjon TEXT, Kjennetegn TEXT,
    Risikofaktorer TEXT, Relatertefaktorer TEXT, Merknader TEXT, KlasseNavn TEXT);
