-- Stand-in for GEObüro's SQL Server database (the host program's data): the tables and columns that the
-- BELSATEC-Export reads, with demo data. Make the database with:  sqlite3 stubs/geobuero/GEObuero.db < stubs/geobuero/geobuero.sql
-- Whole-number columns are declared "int" so that Mono.Data.Sqlite hands them out as Int32, as SQL Server would.
CREATE TABLE GBAuftragsart (ID int PRIMARY KEY, Name text, Kurzname text);
CREATE TABLE GBMitarbeiterUserdaten ([_#Mitarbeiter] int PRIMARY KEY, Zulassungsnummer text);
CREATE TABLE GBTitel (ID int PRIMARY KEY, Name text, akademischer_Titel text, Adelstitel text);
CREATE TABLE GBAdresse (ID int PRIMARY KEY, [#PAnrede] int, [#Titel] int, Vorname text, Nachname text,
  [#PAnrede#PAnrede2] int, [#Titel#Titel2] int, Vorname2 text, Nachname2 text,
  Firma text, Abteilung text, Strasse text, Hausnr text, PLZ text, Ort text);
CREATE TABLE GBFirma (ID int PRIMARY KEY, [#Adresse] int);
CREATE TABLE GBAuftrag (ID int PRIMARY KEY, Nummer text, Abschnitt int, [#Auftrag#Hauptauftrag] int, Lage text,
  [#Auftragsart] int, [#Mitarbeiter#verantwortlich] int, [#Firma] int, archiviert int);
CREATE TABLE GBAdresstyp (ID int PRIMARY KEY, Name text, Kurzname text);
CREATE TABLE GBAuftragAdresse (ID int PRIMARY KEY, [#Auftrag] int, [#Adresse] int, [#Adresstyp] int);
CREATE TABLE GBAdresseKommunikation (ID int PRIMARY KEY, [#Adresse] int, Typ int, Wert text, Sortierung int);
CREATE TABLE GBGemarkung (ID int PRIMARY KEY, Name text, Schlüssel text);
CREATE TABLE GBAuftragGemarkung (ID int PRIMARY KEY, [#Auftrag] int, [#Gemarkung] int, Flur text, Flurstück text,
  [#Adresse] int, [#Flurstücksinfo] int);
CREATE TABLE GBVorgangsart (ID int PRIMARY KEY, Name text, Kurzname text);
CREATE TABLE GBDokument (ID int PRIMARY KEY, Name text, Dokumenttyp text, Daten blob);
CREATE TABLE GBVorgang (ID int PRIMARY KEY, [#Vorgangsart] int, [#Dokument] int, Datum datetime, Bemerkung text,
  [#Auftrag] int, [#Adresse] int);
CREATE TABLE GBBenutzer (ID int PRIMARY KEY, Name text);
CREATE TABLE GBExterneProgramme (ID integer PRIMARY KEY, Name text, Befehl text, Parameter text);
CREATE TABLE GBAuftragSuchpfad (ID int PRIMARY KEY, [#Auftrag] int, Pfad text);

INSERT INTO GBAuftragsart VALUES (1, 'Teilungsvermessung', 'TEI'), (2, 'Gebäudeeinmessung', 'GEB'),
  (3, 'Grenzfeststellung', 'GRZ'), (4, 'Langgestreckte Anlage', 'LGA'), (5, 'Lageplan zum Bauantrag', 'LPB');
INSERT INTO GBMitarbeiterUserdaten VALUES (1, 'ÖbVI-1234'), (2, NULL);
INSERT INTO GBTitel VALUES (1, 'Dr.', 'Dr.', NULL), (2, 'Prof. Dr.', 'Prof. Dr.', NULL), (3, 'Freiherr', NULL, 'Freiherr von');
INSERT INTO GBAdresse VALUES
  (1, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 'Vermessungsbüro Muster GmbH', NULL, 'Marktplatz', '3', '44135', 'Dortmund'),
  (2, 1, 1, 'Hans', 'Müller', 2, 2, 'Erika', 'Müller', NULL, NULL, 'Hauptstraße', '1', '44137', 'Dortmund'),
  (3, 2, NULL, 'Anna', 'Schmidt', NULL, NULL, NULL, NULL, NULL, NULL, 'Lindenweg', '12a', '44139', 'Dortmund'),
  (4, 1, NULL, 'Klaus', 'Weber', NULL, NULL, NULL, NULL, 'Notariat Weber & Partner', 'Grundbuchsachen', 'Kaiserstraße', '40', '44135', 'Dortmund'),
  (5, 1, 3, 'Karl', 'Stein', NULL, NULL, NULL, NULL, NULL, NULL, 'Am Schlossberg', '7', '44227', 'Dortmund'),
  (6, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 'Stadtwerke Dortmund', 'Leitungsauskunft', 'Deggingstraße', '21', '44141', 'Dortmund');
INSERT INTO GBFirma VALUES (1, 1);
INSERT INTO GBAuftrag VALUES
  (1, '2024-001', NULL, NULL, 'Dortmund, Hauptstraße 1', 1, 1, 1, 0),
  (2, '2024-001', 1, 1, 'Dortmund, Hauptstraße 1a', 2, 1, 1, 0),
  (3, '2024-002', NULL, NULL, 'Dortmund, Deggingstraße 21', 5, 2, 1, 0),
  (4, '2023-017', NULL, NULL, 'Dortmund, Alter Weg 5', 3, 1, 1, 1);
INSERT INTO GBAdresstyp VALUES (1, 'Eigentümer', 'EIG'), (2, 'Notar', 'NOT'), (3, 'Sonstiger Beteiligter', 'SON'),
  (4, 'Antragsteller', 'ANT'), (5, 'Nachbar', 'NAB');
INSERT INTO GBAuftragAdresse VALUES (1, 1, 2, 1), (2, 1, 2, 4), (3, 1, 3, 1), (4, 1, 4, 2), (5, 1, 5, 5),
  (6, 2, 6, 3), (7, 3, 3, 4), (8, 3, 6, 1), (9, 4, 3, 1);
INSERT INTO GBAdresseKommunikation VALUES
  (1, 2, 0, '0231 123456', 1), (2, 2, 1, '0171 9876543', 2), (3, 2, 2, '0231 123457', 3),
  (4, 2, 3, 'hans.mueller@example.org', 4), (5, 2, 3, 'erika.mueller@example.org', 5), (6, 2, 4, 'www.mueller.example.org', 6),
  (7, 4, 0, '0231 555000', 1), (8, 4, 3, 'info@notariat-weber.example.org', 2), (9, 3, 0, '', 1);
INSERT INTO GBGemarkung VALUES (1, 'Dortmund', '1234'), (2, 'Hörde', '051235');
INSERT INTO GBAuftragGemarkung VALUES (1, 1, 1, '1', '12/4, 13', NULL, NULL), (2, 1, 2, '3', '45', 2, NULL),
  (3, 1, 1, '2, 4', '7', NULL, NULL), (4, 2, 1, '1', '12/5', NULL, NULL), (5, 3, 2, '5', '100/2', 6, NULL);
INSERT INTO GBVorgangsart VALUES (1, 'Schriftverkehr', 'SCH'), (2, 'Fortführungsmitteilung angefordert', 'FFM'), (3, 'Messung', 'MES');
INSERT INTO GBDokument VALUES
  (1, 'Messprotokoll', '.txt', CAST('Messprotokoll Auftrag 2024-001: 12 Grenzpunkte abgemarkt.' AS blob)),
  (2, 'Anschreiben Eigentümer', '.txt', CAST('Sehr geehrter Herr Dr. Müller, ...' AS blob)),
  (3, 'Anforderung FFM', '.txt', CAST('Die Vermessungsstelle bittet um Fortführungsmitteilung.' AS blob)),
  (4, 'Vollmacht Schmidt', '.txt', CAST('Vollmacht von Anna Schmidt.' AS blob)),
  (5, 'Lageplan', '.txt', CAST('Lageplan Auftrag 2024-002' AS blob));
INSERT INTO GBVorgang VALUES (1, 3, 1, '2024-03-01', 'Grenztermin', 1, NULL), (2, 1, 2, '2024-03-05', 'Anschreiben', 1, 2),
  (3, 2, 3, '2024-03-08', 'FFM angefordert', 1, NULL), (4, 1, 4, '2024-02-20', 'Vollmacht', NULL, 3), (5, 3, 5, '2024-04-02', NULL, 3, NULL);
INSERT INTO GBBenutzer VALUES (1, 'Administrator');
INSERT INTO GBAuftragSuchpfad VALUES (1, 1, '/tmp/geobuero-demo/2024-001/Vermessung'), (2, 1, '/tmp/geobuero-demo/2024-001/Schriftverkehr'),
  (3, 3, '/tmp/geobuero-demo/2024-002');
