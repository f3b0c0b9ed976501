-- A few sample ERP rows: a staff badge, an article barcode, a button.
INSERT INTO PECBINFOS (CB, TYPE, LIBELLE, AUTOVALID) VALUES ('000123', 'Personnel', 'Martin Dupont', 'True');
INSERT INTO PECBINFOS (CB, TYPE, LIBELLE, ARTICLE, LIBART, LONGUEURS, LARGEURS, EPAISSEURS)
  VALUES ('451200', 'Production', 'Planches chêne', 'CHENE27', 'Chêne 27 mm', '2000|2500', '200', '27');
INSERT INTO PECBINFOS (CB, TYPE, LIBELLE, ISBUTTON, BUTTONTRI) VALUES ('900001', 'Improductif', 'Pause', 'True', 1);
