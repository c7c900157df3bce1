-- Per-login database: the views the screens and DAOs read (CREATE OR REPLACE, so a rerun changes nothing).
-- Report headers with their row count, per species; formatedReportDate is the header date as d.m.Y.
-- The report lists compare reportState with the state's name (crhzreportstatus, as ApiHelper.stateToName names them).
-- crhzhlaseniaview: cattle (HD) reports with the detail lines of reportdetail
CREATE OR REPLACE VIEW `crhzhlaseniaview` AS
SELECT h.id, h.reportCode, h.reportDate, h.reportType, DATE_FORMAT(h.reportDate, '%d.%m.%Y') AS formatedReportDate,
  h.farmCode, h.farmName, h.farmToCode, h.farmToName, s.name AS reportState, h.speciesCode, h.speciesShortName, h.hasError,
  (SELECT COUNT(*) FROM reportdetail d WHERE d.reportId = h.id) AS nrOfRows,
  (SELECT MAX(d.datumUhynu) FROM reportdetail d WHERE d.reportId = h.id) AS datumUhynu,
  (SELECT MAX(d.deletion) FROM reportdetail d WHERE d.reportId = h.id) AS deletion
FROM reportheader h LEFT JOIN crhzreportstatus s ON s.id = h.reportState WHERE h.speciesCode = 1;

-- crhzhlaseniaparab: cattle reports of the pair A (odsun) / B (prísun) with the farms of their lines
CREATE OR REPLACE VIEW `crhzhlaseniaparab` AS
SELECT h.id, MAX(d.farmCode) AS farmCode, MAX(d.farmToCode) AS farmToCode
FROM reportheader h JOIN reportdetail d ON d.reportId = h.id
WHERE h.reportCode LIKE '%HD_A%' OR h.reportCode LIKE '%HD_B%'
GROUP BY h.id;

-- checkrevertview: a processed report may be reverted by the farm that sent it
CREATE OR REPLACE VIEW `checkrevertview` AS
SELECT h.id AS reportid, h.farmCode AS farmcode, CASE WHEN h.reportState = 3 THEN 1 ELSE 0 END AS enableRevert
FROM reportheader h;

-- sheep_crhzhlaseniaview / goat_crhzhlaseniaview: sheep (OV, 3) / goat reports with sheep_reportdetail lines. The goat views
-- hold species 3, under which the sync stores a goat farm's reports (SyncHelper.OvReportDetail) and the goat list reads them
-- (ReportHeaderOvDAO), and 4, the registry's goat code.
CREATE OR REPLACE VIEW `sheep_crhzhlaseniaview` AS
SELECT h.id AS ID, h.reportCode, h.reportDate, h.reportType, DATE_FORMAT(h.reportDate, '%d.%m.%Y') AS formatedReportDate,
  h.farmCode, h.farmName, h.farmToCode, h.farmToName, s.name AS reportState, h.speciesCode, h.speciesShortName, h.hasError,
  (SELECT COUNT(*) FROM sheep_reportdetail d WHERE d.reportId = h.id) AS nrOfRows,
  CASE WHEN h.reportState = 3 THEN 1 ELSE 0 END AS enableRevert
FROM reportheader h LEFT JOIN crhzreportstatus s ON s.id = h.reportState WHERE h.speciesCode = 3;

CREATE OR REPLACE VIEW `goat_crhzhlaseniaview` AS
SELECT h.id AS ID, h.reportCode, h.reportDate, h.reportType, DATE_FORMAT(h.reportDate, '%d.%m.%Y') AS formatedReportDate,
  h.farmCode, h.farmName, h.farmToCode, h.farmToName, s.name AS reportState, h.speciesCode, h.speciesShortName, h.hasError,
  (SELECT COUNT(*) FROM sheep_reportdetail d WHERE d.reportId = h.id) AS nrOfRows,
  CASE WHEN h.reportState = 3 THEN 1 ELSE 0 END AS enableRevert
FROM reportheader h LEFT JOIN crhzreportstatus s ON s.id = h.reportState WHERE h.speciesCode IN (3, 4);

-- pig_rhzhlaseniaview: pig (OS, 2) reports, one row per detail line of pig_reportdetail; StatusName is the state's name
CREATE OR REPLACE VIEW `pig_rhzhlaseniaview` AS
SELECT h.id AS ID, h.reportCode, h.reportDate, h.reportType, DATE_FORMAT(h.reportDate, '%d.%m.%Y') AS formatedReportDate,
  h.farmCode, h.farmName, h.farmToName, h.reportState, h.speciesCode AS speciescode, h.speciesShortName, h.hasError,
  (SELECT COUNT(*) FROM pig_reportdetail c WHERE c.reportId = h.id) AS nrOfRows,
  d.identifikacnyKod, d.pageNr, d.lineNr, s.name AS StatusName
FROM reportheader h
LEFT JOIN pig_reportdetail d ON d.reportId = h.id
LEFT JOIN crhzreportstatus s ON s.id = h.reportState
WHERE h.speciesCode = 2;

-- reportdetailview: cattle report lines with header, operation, colour, race names and line errors
CREATE OR REPLACE VIEW `reportdetailview` AS
SELECT d.id, d.reportId, h.reportType, h.reportCode, d.createDate, d.info, d.farmCode, d.farmName, d.farmToCode, d.farmToName,
  d.pageNr, d.lineNr, CONCAT(d.pageNr, '/', d.lineNr) AS riadok, d.cislo, d.udalost, d.datum, d.datumUhynu, d.statM, d.cisloM, d.deletion,
  d.udalost AS operationCode, m.operationName,
  d.race1Code, d.race1Rate, r1.fullName AS race1Text, d.race2Code, d.race2Rate, r2.fullName AS race2Text,
  d.race3Code, d.race3Rate, r3.fullName AS race3Text, d.race4Code, d.race4Rate, r4.fullName AS race4Text,
  d.farbaSrstiKod, c.colorName AS farbaSrsti, d.dojciacaKrava, d.dojnica,
  e.errcode AS errCode, e.errtext AS errText,
  SUBSTRING(d.cislo, 3) AS identifikacnyKod
FROM reportdetail d
LEFT JOIN reportheader h ON h.id = d.reportId
LEFT JOIN messagecodes m ON m.id = (SELECT MIN(m2.id) FROM messagecodes m2 WHERE m2.operationCode = d.udalost AND m2.speciesCode = 1)
LEFT JOIN animalraces r1 ON r1.id = (SELECT MIN(a.id) FROM animalraces a WHERE a.raceCode = d.race1Code AND a.speciesCode = 1)
LEFT JOIN animalraces r2 ON r2.id = (SELECT MIN(a.id) FROM animalraces a WHERE a.raceCode = d.race2Code AND a.speciesCode = 1)
LEFT JOIN animalraces r3 ON r3.id = (SELECT MIN(a.id) FROM animalraces a WHERE a.raceCode = d.race3Code AND a.speciesCode = 1)
LEFT JOIN animalraces r4 ON r4.id = (SELECT MIN(a.id) FROM animalraces a WHERE a.raceCode = d.race4Code AND a.speciesCode = 1)
LEFT JOIN color c ON c.colorCode = d.farbaSrstiKod
LEFT JOIN reportdetailerror e ON e.reportId = d.reportId AND e.pagenr = d.pageNr AND e.linenr = d.lineNr;

-- pig_reportdetailview: pig report lines with the header and the line status
CREATE OR REPLACE VIEW `pig_reportdetailview` AS
SELECT d.*, h.reportCode, h.reportDate, h.reportType, s.StatusName, m.operationName, d.datum AS datumUdalosti, e.errtext AS errText
FROM pig_reportdetail d
LEFT JOIN reportheader h ON h.id = d.reportId
LEFT JOIN pig_status s ON s.StatusId = d.StatusCode
LEFT JOIN messagecodes m ON m.id = (SELECT MIN(m2.id) FROM messagecodes m2 WHERE m2.operationCode = d.udalost AND m2.speciesCode = 2)
LEFT JOIN reportdetailerror e ON e.reportId = d.reportId AND e.pagenr = d.pageNr AND e.linenr = d.lineNr;

-- sheep_reportdetailview / goat_reportdetailview: lines of sent sheep/goat reports, and the local rows not sent yet
-- (reportId NULL, StatusName 'Neodoslané')
CREATE OR REPLACE VIEW `sheep_reportdetailview` AS
SELECT d.id, d.reportId, d.farmCode, d.farmName, d.farmToCode, d.farmToName, d.pageNr, d.lineNr, d.riadok,
  d.cislo, d.udalost, d.datum, d.datumUhynu, h.reportDate, h.reportCode, 'Odoslané' AS StatusName,
  (SELECT MIN(m.operationName) FROM messagecodes m WHERE m.operationCode = d.udalost AND m.speciesCode = 3) AS operationName,
  d.datum AS datumUdalosti, e.errtext AS errText
FROM sheep_reportdetail d JOIN reportheader h ON h.id = d.reportId AND h.speciesCode = 3
LEFT JOIN reportdetailerror e ON e.reportId = d.reportId AND e.pagenr = d.pageNr AND e.linenr = d.lineNr
UNION ALL
SELECT a.id, NULL, a.farmCode, NULL, NULL, NULL, NULL, NULL, NULL,
  a.REG_CISLO, a.UDALOST, a.datumUdalosti, a.DATUMUHYNU, a.datumUdalosti, NULL, 'Neodoslané',
  (SELECT MIN(m.operationName) FROM messagecodes m WHERE m.operationCode = a.UDALOST AND m.speciesCode = 3), a.datumUdalosti, NULL
FROM sheep_animals a WHERE a.crhzReportId IS NULL;

CREATE OR REPLACE VIEW `goat_reportdetailview` AS
SELECT d.id, d.reportId, d.farmCode, d.farmName, d.farmToCode, d.farmToName, d.pageNr, d.lineNr, d.riadok,
  d.cislo, d.udalost, d.datum, d.datumUhynu, h.reportDate, h.reportCode, 'Odoslané' AS StatusName
FROM sheep_reportdetail d JOIN reportheader h ON h.id = d.reportId AND h.speciesCode IN (3, 4)
UNION ALL
SELECT a.id, NULL, a.farmCode, NULL, NULL, NULL, NULL, NULL, NULL,
  a.REG_CISLO, a.UDALOST, a.datumUdalosti, a.DATUMUHYNU, a.datumUdalosti, NULL, 'Neodoslané'
FROM goat_animals a WHERE a.crhzreportid IS NULL;

-- piganimalsdetailview: every pig movement row (pig_animals) with its farm, operation and report status;
-- typPohybu tells whether the animals come in (Prísun) or go out (Odsun): the Typ of the row's pig message code, found by
-- its code and local code as PigAnimalsDAO.getPigAnimalRegisterTypeByRegNrCategory finds it; 18 comes into its category
CREATE OR REPLACE VIEW `piganimalsdetailview` AS
SELECT a.*, a.regNr AS animalCode, f.farmName, m.operationName,
  a.reportState AS statusCode, s.StatusName, e.errtext AS errorText,
  CASE WHEN a.moveCode <> '18' AND m.Typ = 'O' THEN 'Odsun' ELSE 'Prísun' END AS typPohybu
FROM pig_animals a
LEFT JOIN farmlist f ON f.farmCode = a.farmCode
LEFT JOIN messagecodes m ON m.id = (SELECT MIN(m2.id) FROM messagecodes m2 WHERE m2.operationCode = a.moveCode AND m2.speciesCode = 2
  AND (((a.localoperationCode IS NULL OR a.localoperationCode = '') AND (m2.localoperationCode IS NULL OR m2.localoperationCode = a.moveCode))
    OR a.localoperationCode = m2.localoperationCode))
LEFT JOIN pig_status s ON s.StatusId = a.reportState
LEFT JOIN reportdetailerror e ON e.id = (SELECT MIN(e2.id) FROM reportdetailerror e2 WHERE e2.reportId = a.crhzreportid);

-- piganimalssummaryview: pigs on hand per farm, register number and category; a move between categories (18) also
-- leaves its fromAnimalCategory, as the register's detail gives it
CREATE OR REPLACE VIEW `piganimalssummaryview` AS
SELECT dv.farmCode, dv.farmName, dv.regNr, dv.animalCategory, dv.statusCode, dv.typPohybu,
  SUM(CASE WHEN dv.typPohybu = 'Prísun' THEN dv.nrAnimals ELSE -dv.nrAnimals END) AS nrAnimals,
  SUM(CASE WHEN dv.typPohybu = 'Prísun' THEN dv.nrAnimals ELSE -dv.nrAnimals END) AS pocetCelkom
FROM (SELECT farmCode, farmName, regNr, animalCategory, statusCode, typPohybu, nrAnimals FROM piganimalsdetailview
  UNION ALL SELECT farmCode, farmName, regNr, fromAnimalCategory, statusCode, 'Odsun', nrAnimals FROM piganimalsdetailview WHERE moveCode = '18') dv
GROUP BY dv.farmCode, dv.farmName, dv.regNr, dv.animalCategory, dv.statusCode, dv.typPohybu;

-- indregisterview: the cattle (HD) register rows (indregisterhd) with the movement, the moved animal and its blood races
CREATE OR REPLACE VIEW `indregisterview` AS
SELECT
  i.id, i.farmCode, i.animalCode, i.moveType, i.moveCode, i.statM,
  COALESCE(m.dateMove, i.datumPohybu) AS dateMove,
  i.farmFromCode, m.farmFromName, i.farmToCode, m.farmToName,
  i.farmFromCode AS movefarmP, i.farmToCode AS movefarmO,
  m.moveOpFullName, 'HD' AS speciesShortName,
  CASE WHEN i.moveType = 'P' THEN COALESCE(m.dateMove, i.datumPohybu) END AS datumPrisunu,
  CASE WHEN i.moveType = 'P' THEN i.farmFromCode END AS farmPrisunu,
  CASE WHEN i.moveType = 'P' THEN m.moveOpFullName END AS moveOpPrisunFullName,
  CASE WHEN i.moveType = 'O' THEN COALESCE(m.dateMove, i.datumPohybu) END AS datumOdsunu,
  CASE WHEN i.moveType = 'O' THEN i.farmToCode END AS farmOdsunu,
  CASE WHEN i.moveType = 'O' THEN m.moveOpFullName END AS moveOpOdusnFullName,
  d.bornDate, d.color, d.sex, d.deadDate, d.motherCode, d.motherColor, d.fatherCode,
  d.bornFarmCode AS farmaNarodeniaCode, d.bornFarmName AS farmaNarodeniaName,
  c.dairyCow, c.sucklerCow,
  (SELECT br.blood FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 1 LIMIT 1) AS krv_1,
  (SELECT br.race FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 1 LIMIT 1) AS plemeno_1,
  (SELECT ar.raceCode FROM bloodraces br JOIN animalraces ar ON ar.fullName = br.race AND ar.speciesCode = br.speciesCode WHERE br.animalCode = d.animalCode AND br.raceOrder = 1 LIMIT 1) AS plemeno_1skr,
  (SELECT br.blood FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 2 LIMIT 1) AS krv_2,
  (SELECT br.race FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 2 LIMIT 1) AS plemeno_2,
  (SELECT ar.raceCode FROM bloodraces br JOIN animalraces ar ON ar.fullName = br.race AND ar.speciesCode = br.speciesCode WHERE br.animalCode = d.animalCode AND br.raceOrder = 2 LIMIT 1) AS plemeno_2skr,
  (SELECT br.blood FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 3 LIMIT 1) AS krv_3,
  (SELECT br.race FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 3 LIMIT 1) AS plemeno_3,
  (SELECT ar.raceCode FROM bloodraces br JOIN animalraces ar ON ar.fullName = br.race AND ar.speciesCode = br.speciesCode WHERE br.animalCode = d.animalCode AND br.raceOrder = 3 LIMIT 1) AS plemeno_3skr,
  (SELECT br.blood FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 4 LIMIT 1) AS krv_4,
  (SELECT br.race FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 4 LIMIT 1) AS plemeno_4,
  (SELECT ar.raceCode FROM bloodraces br JOIN animalraces ar ON ar.fullName = br.race AND ar.speciesCode = br.speciesCode WHERE br.animalCode = d.animalCode AND br.raceOrder = 4 LIMIT 1) AS plemeno_4skr
FROM `indregisterhd` i
LEFT JOIN farmmovement m ON m.id = i.moveId
LEFT JOIN farmmovementdetail d ON d.id = i.moveDetailId
LEFT JOIN cowattributes c ON c.id = (SELECT MAX(c2.id) FROM cowattributes c2 WHERE c2.animalCode = i.animalCode);

-- indregisterviewov: the sheep (OV) register rows (indregisterov) with the movement, the moved animal and its blood races
CREATE OR REPLACE VIEW `indregisterviewov` AS
SELECT
  i.id, i.farmCode, i.animalCode, i.moveType, i.moveCode, i.statM,
  COALESCE(m.dateMove, i.datumPohybu) AS dateMove,
  i.farmFromCode, m.farmFromName, i.farmToCode, m.farmToName,
  i.farmFromCode AS movefarmP, i.farmToCode AS movefarmO,
  m.moveOpFullName, 'OV' AS speciesShortName,
  CASE WHEN i.moveType = 'P' THEN COALESCE(m.dateMove, i.datumPohybu) END AS datumPrisunu,
  CASE WHEN i.moveType = 'P' THEN i.farmFromCode END AS farmPrisunu,
  CASE WHEN i.moveType = 'P' THEN m.moveOpFullName END AS moveOpPrisunFullName,
  CASE WHEN i.moveType = 'O' THEN COALESCE(m.dateMove, i.datumPohybu) END AS datumOdsunu,
  CASE WHEN i.moveType = 'O' THEN i.farmToCode END AS farmOdsunu,
  CASE WHEN i.moveType = 'O' THEN m.moveOpFullName END AS moveOpOdusnFullName,
  d.bornDate, d.color, d.sex, d.deadDate, d.motherCode, d.motherColor, d.fatherCode,
  d.bornFarmCode AS farmaNarodeniaCode, d.bornFarmName AS farmaNarodeniaName,
  c.dairyCow, c.sucklerCow,
  (SELECT br.blood FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 1 LIMIT 1) AS krv_1,
  (SELECT br.race FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 1 LIMIT 1) AS plemeno_1,
  (SELECT ar.raceCode FROM bloodraces br JOIN animalraces ar ON ar.fullName = br.race AND ar.speciesCode = br.speciesCode WHERE br.animalCode = d.animalCode AND br.raceOrder = 1 LIMIT 1) AS plemeno_1skr,
  (SELECT br.blood FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 2 LIMIT 1) AS krv_2,
  (SELECT br.race FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 2 LIMIT 1) AS plemeno_2,
  (SELECT ar.raceCode FROM bloodraces br JOIN animalraces ar ON ar.fullName = br.race AND ar.speciesCode = br.speciesCode WHERE br.animalCode = d.animalCode AND br.raceOrder = 2 LIMIT 1) AS plemeno_2skr,
  (SELECT br.blood FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 3 LIMIT 1) AS krv_3,
  (SELECT br.race FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 3 LIMIT 1) AS plemeno_3,
  (SELECT ar.raceCode FROM bloodraces br JOIN animalraces ar ON ar.fullName = br.race AND ar.speciesCode = br.speciesCode WHERE br.animalCode = d.animalCode AND br.raceOrder = 3 LIMIT 1) AS plemeno_3skr,
  (SELECT br.blood FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 4 LIMIT 1) AS krv_4,
  (SELECT br.race FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 4 LIMIT 1) AS plemeno_4,
  (SELECT ar.raceCode FROM bloodraces br JOIN animalraces ar ON ar.fullName = br.race AND ar.speciesCode = br.speciesCode WHERE br.animalCode = d.animalCode AND br.raceOrder = 4 LIMIT 1) AS plemeno_4skr
FROM `indregisterov` i
LEFT JOIN farmmovement m ON m.id = i.moveId
LEFT JOIN farmmovementdetail d ON d.id = i.moveDetailId
LEFT JOIN cowattributes c ON c.id = (SELECT MAX(c2.id) FROM cowattributes c2 WHERE c2.animalCode = i.animalCode);

-- indregisterviewky: the goat (KY) register rows (indregisterky) with the movement, the moved animal and its blood races
CREATE OR REPLACE VIEW `indregisterviewky` AS
SELECT
  i.id, i.farmCode, i.animalCode, i.moveType, i.moveCode, i.statM,
  COALESCE(m.dateMove, i.datumPohybu) AS dateMove,
  i.farmFromCode, m.farmFromName, i.farmToCode, m.farmToName,
  i.farmFromCode AS movefarmP, i.farmToCode AS movefarmO,
  m.moveOpFullName, 'KY' AS speciesShortName,
  CASE WHEN i.moveType = 'P' THEN COALESCE(m.dateMove, i.datumPohybu) END AS datumPrisunu,
  CASE WHEN i.moveType = 'P' THEN i.farmFromCode END AS farmPrisunu,
  CASE WHEN i.moveType = 'P' THEN m.moveOpFullName END AS moveOpPrisunFullName,
  CASE WHEN i.moveType = 'O' THEN COALESCE(m.dateMove, i.datumPohybu) END AS datumOdsunu,
  CASE WHEN i.moveType = 'O' THEN i.farmToCode END AS farmOdsunu,
  CASE WHEN i.moveType = 'O' THEN m.moveOpFullName END AS moveOpOdusnFullName,
  d.bornDate, d.color, d.sex, d.deadDate, d.motherCode, d.motherColor, d.fatherCode,
  d.bornFarmCode AS farmaNarodeniaCode, d.bornFarmName AS farmaNarodeniaName,
  c.dairyCow, c.sucklerCow,
  (SELECT br.blood FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 1 LIMIT 1) AS krv_1,
  (SELECT br.race FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 1 LIMIT 1) AS plemeno_1,
  (SELECT ar.raceCode FROM bloodraces br JOIN animalraces ar ON ar.fullName = br.race AND ar.speciesCode = br.speciesCode WHERE br.animalCode = d.animalCode AND br.raceOrder = 1 LIMIT 1) AS plemeno_1skr,
  (SELECT br.blood FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 2 LIMIT 1) AS krv_2,
  (SELECT br.race FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 2 LIMIT 1) AS plemeno_2,
  (SELECT ar.raceCode FROM bloodraces br JOIN animalraces ar ON ar.fullName = br.race AND ar.speciesCode = br.speciesCode WHERE br.animalCode = d.animalCode AND br.raceOrder = 2 LIMIT 1) AS plemeno_2skr,
  (SELECT br.blood FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 3 LIMIT 1) AS krv_3,
  (SELECT br.race FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 3 LIMIT 1) AS plemeno_3,
  (SELECT ar.raceCode FROM bloodraces br JOIN animalraces ar ON ar.fullName = br.race AND ar.speciesCode = br.speciesCode WHERE br.animalCode = d.animalCode AND br.raceOrder = 3 LIMIT 1) AS plemeno_3skr,
  (SELECT br.blood FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 4 LIMIT 1) AS krv_4,
  (SELECT br.race FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 4 LIMIT 1) AS plemeno_4,
  (SELECT ar.raceCode FROM bloodraces br JOIN animalraces ar ON ar.fullName = br.race AND ar.speciesCode = br.speciesCode WHERE br.animalCode = d.animalCode AND br.raceOrder = 4 LIMIT 1) AS plemeno_4skr
FROM `indregisterky` i
LEFT JOIN farmmovement m ON m.id = i.moveId
LEFT JOIN farmmovementdetail d ON d.id = i.moveDetailId
LEFT JOIN cowattributes c ON c.id = (SELECT MAX(c2.id) FROM cowattributes c2 WHERE c2.animalCode = i.animalCode);

-- sheepanimalssummaryview: animals of species 3 on the farm (farmanimals, from CEHZ: status 1 'Spracované') and the local
-- rows of sheep_animals with their CRHZStatus as the cattle herd query gives it: 2 not sent, 3 sent, 4 an error marked '*'
-- on the row's report line
CREATE OR REPLACE VIEW `sheepanimalssummaryview` AS
SELECT a.id, a.farmId, a.animalCode, a.animalCode AS regNr, 1 AS CrhzReportStatus, 'Spracované' AS CrhzReportStatusText, a.sex, a.color,
  (SELECT GROUP_CONCAT(CONCAT(br.race, ' ', br.blood) ORDER BY br.raceOrder SEPARATOR ', ') FROM bloodraces br WHERE br.animalCode = a.animalCode) AS plemSkladba,
  CAST(TIMESTAMPDIFF(MONTH, a.bornDate, COALESCE(a.deadDate, NOW())) AS UNSIGNED INTEGER) AS ageInMonths,
  a.farmCode, a.farmName, a.villageName, a.bornDate, a.bornFarmCode, a.bornFarmName, a.bornVillageName, a.deadDate, a.et, a.imported,
  a.motherCode, a.motherSpecies, a.motherColor, a.fatherCode, a.fatherSpecies, a.fatherColor, a.passDate, a.passDeadDate,
  a.abortCount, a.speciesCode, a.speciesShortName, a.speciesFullName,
  (SELECT COUNT(*) FROM abortz z WHERE z.animalCode = a.animalCode) AS abortZCount,
  a.donorCode, NULL AS datumUdalosti, a.productionKindCode, NULL AS udalost, NULL AS TransferFarm
FROM farmanimals a WHERE a.speciesCode = 3
UNION ALL
SELECT l.id, f.id, l.REG_CISLO, l.REG_CISLO,
  CASE WHEN l.errText LIKE '%*%' THEN 4 WHEN l.crhzReportId > 0 THEN 3 ELSE 2 END,
  CASE WHEN l.errText IS NOT NULL THEN 'Chyba' WHEN l.crhzReportId > 0 THEN 'Odoslané' ELSE 'Neodoslané' END, l.pohlavie, NULL,
  CONCAT_WS(', ', l.PLEMENO_1, l.PLEMENO_2, l.PLEMENO_3, l.PLEMENO_4),
  CAST(TIMESTAMPDIFF(MONTH, l.DATUMNAROD, NOW()) AS UNSIGNED INTEGER),
  l.farmCode, f.farmName, NULL, l.DATUMNAROD, NULL, NULL, NULL, l.DATUMUHYNU, NULL, NULL,
  l.REG_CISLO_MATKA, NULL, NULL, l.fatherCode, NULL, NULL, NULL, NULL,
  0, l.speciesCode, l.speciesShortName, NULL,
  0, NULL, l.datumUdalosti, l.productionKindCode, l.UDALOST, l.TransferFarm
FROM (SELECT r.*, (SELECT e.errtext FROM sheep_reportdetail d JOIN reportdetailerror e ON e.reportId = d.reportId AND e.pagenr = d.pageNr
    AND e.linenr = d.lineNr WHERE d.reportId = r.crhzReportId AND d.cislo = r.REG_CISLO ORDER BY INSTR(e.errtext, '*') DESC LIMIT 1) AS errText
  FROM sheep_animals r) l LEFT JOIN farmlist f ON f.farmCode = l.farmCode WHERE l.speciesCode = 3;

-- goatanimalssummaryview: animals of species 4 on the farm (farmanimals, from CEHZ: status 1 'Spracované') and the local
-- rows of goat_animals with their CRHZStatus as the cattle herd query gives it: 2 not sent, 3 sent, 4 an error marked '*'
-- on the row's report line
CREATE OR REPLACE VIEW `goatanimalssummaryview` AS
SELECT a.id, a.farmId, a.animalCode, a.animalCode AS regNr, 1 AS CrhzReportStatus, 'Spracované' AS CrhzReportStatusText, a.sex, a.color,
  (SELECT GROUP_CONCAT(CONCAT(br.race, ' ', br.blood) ORDER BY br.raceOrder SEPARATOR ', ') FROM bloodraces br WHERE br.animalCode = a.animalCode) AS plemSkladba,
  CAST(TIMESTAMPDIFF(MONTH, a.bornDate, COALESCE(a.deadDate, NOW())) AS UNSIGNED INTEGER) AS ageInMonths,
  a.farmCode, a.farmName, a.villageName, a.bornDate, a.bornFarmCode, a.bornFarmName, a.bornVillageName, a.deadDate, a.et, a.imported,
  a.motherCode, a.motherSpecies, a.motherColor, a.fatherCode, a.fatherSpecies, a.fatherColor, a.passDate, a.passDeadDate,
  a.abortCount, a.speciesCode, a.speciesShortName, a.speciesFullName,
  (SELECT COUNT(*) FROM abortz z WHERE z.animalCode = a.animalCode) AS abortZCount,
  a.donorCode, NULL AS datumUdalosti, a.productionKindCode, NULL AS udalost, NULL AS TransferFarm
FROM farmanimals a WHERE a.speciesCode = 4
UNION ALL
SELECT l.id, f.id, l.REG_CISLO, l.REG_CISLO,
  CASE WHEN l.errText LIKE '%*%' THEN 4 WHEN l.crhzReportId > 0 THEN 3 ELSE 2 END,
  CASE WHEN l.errText IS NOT NULL THEN 'Chyba' WHEN l.crhzReportId > 0 THEN 'Odoslané' ELSE 'Neodoslané' END, l.pohlavie, NULL,
  CONCAT_WS(', ', l.PLEMENO_1, l.PLEMENO_2, l.PLEMENO_3, l.PLEMENO_4),
  CAST(TIMESTAMPDIFF(MONTH, l.DATUMNAROD, NOW()) AS UNSIGNED INTEGER),
  l.farmCode, f.farmName, NULL, l.DATUMNAROD, NULL, NULL, NULL, l.DATUMUHYNU, NULL, NULL,
  l.REG_CISLO_MATKA, NULL, NULL, l.fatherCode, NULL, NULL, NULL, NULL,
  0, l.speciesCode, l.speciesShortName, NULL,
  0, NULL, l.datumUdalosti, l.productionKindCode, l.UDALOST, l.TransferFarm
FROM (SELECT r.*, (SELECT e.errtext FROM sheep_reportdetail d JOIN reportdetailerror e ON e.reportId = d.reportId AND e.pagenr = d.pageNr
    AND e.linenr = d.lineNr WHERE d.reportId = r.crhzReportId AND d.cislo = r.REG_CISLO ORDER BY INSTR(e.errtext, '*') DESC LIMIT 1) AS errText
  FROM goat_animals r) l LEFT JOIN farmlist f ON f.farmCode = l.farmCode WHERE l.speciesCode = 4;

-- zoznamzvieratview: the farm's animals of every species (farmanimals) by farm code
CREATE OR REPLACE VIEW `zoznamzvieratview` AS
SELECT a.id, a.farmId, a.farmCode, a.farmName, a.speciesCode, a.speciesShortName, a.animalCode, a.sex, a.color, a.bornDate, a.deadDate,
  a.motherCode, a.fatherCode
FROM farmanimals a;

-- crhzpohybyview: movements from CEHZ (farmmovement) with each moved animal (farmmovementdetail), its blood races and cow attributes
CREATE OR REPLACE VIEW `crhzpohybyview` AS
SELECT m.id AS movementId, d.id AS movementDetailId, m.dateMove, m.farmFromCode, m.farmFromName, m.farmToCode, m.farmToName,
  m.moveCode, m.moveOpFullName, m.moveOpShortName, m.animalMovementsCount, m.speciesCodeInt,
  d.ageInMonths, d.animalCode, d.bornDate, d.color, d.bornFarmCode AS farmaNarodeniaCode, d.bornFarmName AS farmaNarodeniaName,
  d.motherCode, d.motherColor, d.deadDate, d.sex, d.et,
  c.sucklerCow, c.dairyCow, c.changeDate,
  (SELECT br.blood FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 1 LIMIT 1) AS krv_1,
  (SELECT br.race FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 1 LIMIT 1) AS plemeno_1,
  (SELECT br.blood FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 2 LIMIT 1) AS krv_2,
  (SELECT br.race FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 2 LIMIT 1) AS plemeno_2,
  (SELECT br.blood FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 3 LIMIT 1) AS krv_3,
  (SELECT br.race FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 3 LIMIT 1) AS plemeno_3,
  (SELECT br.blood FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 4 LIMIT 1) AS krv_4,
  (SELECT br.race FROM bloodraces br WHERE br.animalCode = d.animalCode AND br.raceOrder = 4 LIMIT 1) AS plemeno_4
FROM farmmovement m
LEFT JOIN farmmovementdetail d ON d.farmMovementId = m.id
LEFT JOIN cowattributes c ON c.id = (SELECT MAX(c2.id) FROM cowattributes c2 WHERE c2.animalCode = d.animalCode);

-- pohybyview: the local movement records (crhzreport) with the animal and mother numbers split into state and number;
-- Typ is the direction as the Pohyby page names it (its type box: prísun, odsun), farmtoid the other farm's code and
-- TransferState its state
CREATE OR REPLACE VIEW `pohybyview` AS
SELECT r.id, r.farmId, r.TransferFarm AS farmtoid, r.speciesCode, r.speciesShortName,
  LEFT(r.REG_CISLO, 2) AS AnimalState, SUBSTRING(r.REG_CISLO, 3) AS AnimalNr, r.UDALOST AS udalost,
  CASE r.Typ WHEN 'O' THEN 'Odsun' WHEN 'N' THEN 'Zmena' ELSE 'Prísun' END AS Typ, r.DATUM AS Datum,
  r.TransferFarm, r.TransferState, LEFT(r.REG_CISLO_MATKA, 2) AS m_state, SUBSTRING(r.REG_CISLO_MATKA, 3) AS m_animalnr,
  r.PLEMENO_1 AS plemeno_1, r.KRV_1 AS krv_1, r.PLEMENO_2 AS plemeno_2, r.KRV_2 AS krv_2,
  r.PLEMENO_3 AS plemeno_3, r.KRV_3 AS krv_3, r.PLEMENO_4 AS plemeno_4, r.KRV_4 AS krv_4, r.SRST AS farba
FROM crhzreport r;
