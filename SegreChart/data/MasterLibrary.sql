-- A small master nuclide library for the Library Manager (SQLite).
-- Make the .db:  sqlite3 MasterLibrary.db < MasterLibrary.sql
--
-- Master schema: nuclides keyed by iZA = Z*10000 + A + k*metaOffset (k = 1 for the first
-- metastable state); half-lives in seconds (NULL = stable); branching ratios as fractions.
-- REAL columns come back from Mono.Data.Sqlite as System.Single, DOUBLE as System.Double.
-- BrMap bits: 0x0004 X-ray, 0x0100 annihilation (positron) line.
-- GenMap bits: 1 thermal n, 2 fast n, 4 thermal fission, 8 natural, 16 photon, 32 charged particle.
-- Values are rounded from the evaluated nuclear data (main lines only). Two decay chains are cut
-- where their daughters are not in this library: Gd-152 and U-233 list no daughter.

CREATE TABLE Header (Reserved TEXT, CreationDate TEXT, LastEdit TEXT, metaOffset INTEGER);
INSERT INTO Header VALUES ('Sample master library', '01-Jan-2020', '01-Jan-2020', 300);

CREATE TABLE Nuclides (
  iZA INTEGER PRIMARY KEY, Isotope TEXT NOT NULL, Hlife REAL,
  iD1 INTEGER, BR1 REAL, iD2 INTEGER, BR2 REAL, iD3 INTEGER, BR3 REAL,
  iP1 INTEGER, iP2 INTEGER, iP3 INTEGER,
  GenMap INTEGER, Abund REAL, Th_Ground REAL, Th_Meta REAL, Res_Ground REAL, Res_Meta REAL,
  Gen TEXT, Jpi TEXT, Isotopic_Mass DOUBLE, Q REAL, Decay_Mode TEXT);

CREATE TABLE Gammas (iZA INTEGER NOT NULL, Energy REAL, Br REAL, Ag1 REAL, Ag2 REAL, BrMap INTEGER);
CREATE TABLE Betas  (iZA INTEGER NOT NULL, Energy REAL, Br REAL, AvgEnergy REAL);
CREATE TABLE Alphas (iZA INTEGER NOT NULL, Energy REAL, Br REAL, Ag1 REAL, Ag2 REAL);

--                   iZA     Isotope    Hlife (s)    iD1    BR1     iD2    BR2    iD3 BR3 iP1    iP2 iP3 GenMap Abund     ThG    ThM ResG ResM Gen Jpi     Mass         Q        Decay_Mode
INSERT INTO Nuclides VALUES (100022, 'Ne-22',   NULL,        0,     0,      0,     0,     0,  0,  110022,0,  0,  8,   0.0925,   0.046, 0,  0,   0,   '', '0+',   21.9913851,  0,       '');
INSERT INTO Nuclides VALUES (110022, 'Na-22',   8.2104e7,    100022,1.0,    0,     0,     0,  0,  0,     0,  0,  32,  0,        0,     0,  0,   0,   '', '3+',   21.9944364,  2.8423,  'EC+B+');
INSERT INTO Nuclides VALUES (180041, 'Ar-41',   6576.6,      190041,1.0,    0,     0,     0,  0,  0,     0,  0,  1,   0,        0,     0,  0,   0,   '', '7/2-', 40.9645006,  2.4916,  'B-');
INSERT INTO Nuclides VALUES (190041, 'K-41',    NULL,        0,     0,      0,     0,     0,  0,  180041,0,  0,  8,   0.067302, 1.46,  0,  1.4, 0,   '', '3/2+', 40.9618253,  0,       '');
INSERT INTO Nuclides VALUES (270060, 'Co-60',   1.66344e8,   280060,1.0,    0,     0,     0,  0,  0,     0,  0,  1,   0,        2.0,   0,  4.3, 0,   '', '5+',   59.9338171,  2.8229,  'B-');
INSERT INTO Nuclides VALUES (280060, 'Ni-60',   NULL,        0,     0,      0,     0,     0,  0,  270060,0,  0,  8,   0.262231, 2.9,   0,  1.5, 0,   '', '0+',   59.9307864,  0,       '');
INSERT INTO Nuclides VALUES (550137, 'Cs-137',  9.4925e8,    560437,0.9470, 560137,0.0530,0,  0,  0,     0,  0,  4,   0,        0.25,  0,  0.36,0,   '', '7/2+', 136.9070895, 1.1756,  'B-');
INSERT INTO Nuclides VALUES (560137, 'Ba-137',  NULL,        0,     0,      0,     0,     0,  0,  550137,560437,0,8, 0.11232,  5.1,   0,  4.0, 0,   '', '3/2+', 136.9058274, 0,       '');
INSERT INTO Nuclides VALUES (560437, 'Ba-137m', 153.12,      560137,1.0,    0,     0,     0,  0,  550137,0,  0,  4,   0,        0,     0,  0,   0,   'Cs-137', '11/2-', 0, 0.661659, 'IT');
INSERT INTO Nuclides VALUES (620152, 'Sm-152',  NULL,        0,     0,      0,     0,     0,  0,  630152,0,  0,  8,   0.2675,   206,   0,  2970,0,   '', '0+',   151.9197324, 0,       '');
INSERT INTO Nuclides VALUES (630152, 'Eu-152',  4.2655e8,    620152,0.7208, 640152,0.2792,0,  0,  0,     0,  0,  1,   0,        12800, 0,  1700,0,   '', '3-',   151.9217445, 1.8747,  'EC+B+ B-');
INSERT INTO Nuclides VALUES (640152, 'Gd-152',  3.408e21,    0,     0,      0,     0,     0,  0,  630152,0,  0,  8,   0.0020,   735,   0,  2020,0,   '', '0+',   151.9197910, 2.2046,  'A');
INSERT INTO Nuclides VALUES (910233, 'Pa-233',  2.3306e6,    920233,1.0,    0,     0,     0,  0,  930237,0,  0,  1,   0,        39.5,  0,  0,   0,   '', '3/2-', 233.0402473, 0.5702,  'B-');
INSERT INTO Nuclides VALUES (920233, 'U-233',   5.024e12,    0,     0,      0,     0,     0,  0,  910233,0,  0,  1,   0,        45.3,  0,  0,   0,   '', '5/2+', 233.0396352, 4.9085,  'A');
INSERT INTO Nuclides VALUES (930237, 'Np-237',  6.7658e13,   910233,1.0,    0,     0,     0,  0,  950241,0,  0,  1,   0,        175.9, 0,  0,   0,   '', '5/2+', 237.0481734, 4.9584,  'A');
INSERT INTO Nuclides VALUES (950241, 'Am-241',  1.3652e10,   930237,1.0,    0,     0,     0,  0,  0,     0,  0,  1,   0,        587,   0,  0,   0,   '', '5/2-', 241.0568291, 5.6378,  'A');

--                 iZA     Energy    Br        Ag1       Ag2   BrMap
INSERT INTO Gammas VALUES (110022, 1274.537, 0.9994,  0,        0,    0);
INSERT INTO Gammas VALUES (110022, 511.0,    1.807,   0,        0,    256);
INSERT INTO Gammas VALUES (180041, 1293.64,  0.9916,  0,        0,    0);
INSERT INTO Gammas VALUES (180041, 1677.0,   0.000516,0,        0,    0);
INSERT INTO Gammas VALUES (270060, 1332.492, 0.999826,1173.228, 0,    0);
INSERT INTO Gammas VALUES (270060, 1173.228, 0.9985,  1332.492, 0,    0);
INSERT INTO Gammas VALUES (270060, 826.10,   0.000076,1332.492, 0,    0);
INSERT INTO Gammas VALUES (270060, 347.14,   0.000075,0,        0,    0);
INSERT INTO Gammas VALUES (270060, 7.478,    0.000048,0,        0,    4);
INSERT INTO Gammas VALUES (550137, 661.657,  0.8510,  0,        0,    0);
INSERT INTO Gammas VALUES (550137, 32.194,   0.0364,  0,        0,    4);
INSERT INTO Gammas VALUES (550137, 31.817,   0.0199,  0,        0,    4);
INSERT INTO Gammas VALUES (550137, 36.4,     0.0105,  0,        0,    4);
INSERT INTO Gammas VALUES (560437, 661.657,  0.8991,  0,        0,    0);
INSERT INTO Gammas VALUES (630152, 121.7817, 0.2853,  0,        0,    0);
INSERT INTO Gammas VALUES (630152, 244.6974, 0.0755,  0,        0,    0);
INSERT INTO Gammas VALUES (630152, 344.2785, 0.2659,  0,        0,    0);
INSERT INTO Gammas VALUES (630152, 411.1165, 0.02237, 0,        0,    0);
INSERT INTO Gammas VALUES (630152, 443.9606, 0.02827, 0,        0,    0);
INSERT INTO Gammas VALUES (630152, 778.9045, 0.1293,  0,        0,    0);
INSERT INTO Gammas VALUES (630152, 867.380,  0.04230, 0,        0,    0);
INSERT INTO Gammas VALUES (630152, 964.057,  0.1451,  0,        0,    0);
INSERT INTO Gammas VALUES (630152, 1085.837, 0.1011,  0,        0,    0);
INSERT INTO Gammas VALUES (630152, 1112.076, 0.1367,  0,        0,    0);
INSERT INTO Gammas VALUES (630152, 1408.013, 0.2087,  0,        0,    0);
INSERT INTO Gammas VALUES (630152, 40.118,   0.377,   0,        0,    4);
INSERT INTO Gammas VALUES (630152, 39.522,   0.207,   0,        0,    4);
INSERT INTO Gammas VALUES (910233, 311.904,  0.3862,  0,        0,    0);
INSERT INTO Gammas VALUES (910233, 300.129,  0.0663,  0,        0,    0);
INSERT INTO Gammas VALUES (910233, 340.476,  0.0447,  0,        0,    0);
INSERT INTO Gammas VALUES (920233, 42.44,    0.00086, 0,        0,    0);
INSERT INTO Gammas VALUES (930237, 86.477,   0.1226,  0,        0,    0);
INSERT INTO Gammas VALUES (930237, 29.374,   0.150,   0,        0,    0);
INSERT INTO Gammas VALUES (950241, 59.5409,  0.3592,  0,        0,    0);
INSERT INTO Gammas VALUES (950241, 26.3446,  0.0240,  0,        0,    0);
INSERT INTO Gammas VALUES (950241, 33.196,   0.00126, 0,        0,    0);
INSERT INTO Gammas VALUES (950241, 43.42,    0.00073, 0,        0,    0);
INSERT INTO Gammas VALUES (950241, 98.97,    0.000203,0,        0,    0);
INSERT INTO Gammas VALUES (950241, 102.98,   0.000195,0,        0,    0);

--                iZA     Energy   Br      AvgEnergy
INSERT INTO Betas VALUES (110022, 545.7,   0.9018, 215.5);
INSERT INTO Betas VALUES (180041, 1198.1,  0.9916, 459.0);
INSERT INTO Betas VALUES (270060, 317.88,  0.9988, 95.77);
INSERT INTO Betas VALUES (270060, 1491.0,  0.0012, 625.9);
INSERT INTO Betas VALUES (550137, 514.03,  0.9470, 174.3);
INSERT INTO Betas VALUES (550137, 1175.63, 0.0530, 416.3);
INSERT INTO Betas VALUES (630152, 695.6,   0.1378, 221.7);
INSERT INTO Betas VALUES (630152, 1474.8,  0.0810, 535.3);
INSERT INTO Betas VALUES (910233, 157.0,   0.275,  40.5);

--                 iZA     Energy   Br      Ag1 Ag2
INSERT INTO Alphas VALUES (640152, 2141,    1.0,    0, 0);
INSERT INTO Alphas VALUES (920233, 4824.2,  0.843,  0, 0);
INSERT INTO Alphas VALUES (920233, 4783.5,  0.132,  0, 0);
INSERT INTO Alphas VALUES (930237, 4788.0,  0.476,  0, 0);
INSERT INTO Alphas VALUES (930237, 4771.4,  0.23,   0, 0);
INSERT INTO Alphas VALUES (950241, 5485.56, 0.8450, 0, 0);
INSERT INTO Alphas VALUES (950241, 5442.80, 0.1310, 0, 0);
INSERT INTO Alphas VALUES (950241, 5388.23, 0.0166, 0, 0);
