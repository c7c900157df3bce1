-- Per-login database: the code lists the program only reads.
CREATE TABLE IF NOT EXISTS `pig_status` (
  `StatusId` int NOT NULL,
  `StatusCode` varchar(255) NULL,
  `StatusName` varchar(255) NULL,
  PRIMARY KEY (`StatusId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;
CREATE TABLE IF NOT EXISTS `register_status` (
  `StatusId` int NOT NULL,
  `StatusCode` varchar(255) NULL,
  `StatusName` varchar(255) NULL,
  `SpeciesCode` int NULL,
  PRIMARY KEY (`StatusId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;
CREATE TABLE IF NOT EXISTS `pig_animal_category` (
  `CategoryId` int NOT NULL AUTO_INCREMENT,
  `CategoryCode` varchar(255) NULL,
  `CategoryName` varchar(255) NULL,
  PRIMARY KEY (`CategoryId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;
CREATE TABLE IF NOT EXISTS `crhzreportstatus` (
  `id` int NOT NULL,
  `name` varchar(255) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;
CREATE TABLE IF NOT EXISTS `countriescodes` (
  `id` int NOT NULL AUTO_INCREMENT,
  `CISLOKRAJINY` varchar(255) NULL,
  `KODKRAJINYKRATKY` varchar(255) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;
CREATE TABLE IF NOT EXISTS `plischovy` (
  `id` int NOT NULL AUTO_INCREMENT,
  `chov` varchar(255) NULL,
  `cisfarmy` varchar(255) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;
CREATE TABLE IF NOT EXISTS `sheep_podkrvi` (
  `id` int NOT NULL AUTO_INCREMENT,
  `CisKod` varchar(255) NULL,
  `Pl1` float NULL,
  `Pl2` float NULL,
  `Pl3` float NULL,
  `Pl4` float NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;
-- Sheep/goat blood codes (shares of breeds 1-4, read as numbers); the pure-bred code the import and the form offer.
INSERT IGNORE INTO `sheep_podkrvi` (`id`, `CisKod`, `Pl1`, `Pl2`, `Pl3`, `Pl4`) VALUES (1, '100', 100, 0, 0, 0);
-- The pig register rows' states the code names: 1 not sent, 2 sent, 3 processed.
INSERT IGNORE INTO `pig_status` (`StatusId`, `StatusCode`, `StatusName`) VALUES (1, '1', 'Neodoslané'), (2, '2', 'Odoslané'), (3, '3', 'Spracované');
-- The registry's report states, named as ApiHelper.stateToName names them: the report views give them, the filters list them.
INSERT IGNORE INTO `crhzreportstatus` (`id`, `name`) VALUES (0, 'Prvé zadávanie'), (1, 'Nové'), (2, 'Pripravené na spracovanie'),
  (3, 'Spracované'), (4, 'Nepotvrdené'), (5, 'Nevhodné na spracovanie'), (6, 'Nespárované');
-- Sheep/goat blood codes of crossbreds: the share of the first breed, the rest of the second.
INSERT IGNORE INTO `sheep_podkrvi` (`id`, `CisKod`, `Pl1`, `Pl2`, `Pl3`, `Pl4`) VALUES (2, '75', 75, 25, 0, 0), (3, '50', 50, 50, 0, 0), (4, '25', 25, 75, 0, 0);
-- Pig categories (the pig form's category list; FarmPigsPage counts P and O): P sows, O the others.
INSERT IGNORE INTO `pig_animal_category` (`CategoryId`, `CategoryCode`, `CategoryName`) VALUES (1, 'P', 'Prasnice'), (2, 'O', 'Ostatné');
-- Sheep report states by the names SheepAnimalViewModel filters on (StatusCode = CrhzReportStatus).
INSERT IGNORE INTO `register_status` (`StatusId`, `StatusCode`, `StatusName`, `SpeciesCode`) VALUES (1, '1', 'Spracované', 3), (2, '2', 'Neodoslané', 3), (3, '3', 'Odoslané', 3), (4, '4', 'Chyba', 3);
-- Numeric country numbers of 16-digit ear tags and their letter codes (Utils.FullFillAnimalId).
INSERT IGNORE INTO `countriescodes` (`id`, `CISLOKRAJINY`, `KODKRAJINYKRATKY`) VALUES (1, '703', 'SK'), (2, '203', 'CZ'), (3, '040', 'AT'), (4, '348', 'HU'), (5, '616', 'PL'), (6, '804', 'UA');
-- Event codes per species (Typ P in / O out / Z change; crhzreporttype Z herd report, PA/PB the A/B parts of a move).
-- Cattle: CreateCRHZReport lists Typ P (mode 0) and O (mode 1) by operationCode, reads the flags by column; its submit
-- finds code_Typ (100_O PA sends HD_A, 100_P PB the B part; 99_O the revert of GetCRHZRevertReport, where revertCode 99
-- gives Typ O); 01/02/08/09 the calving checks, 80 export, 91-93 imports (CreateCRHZReport.ImportValidation), 40/41/61 the register.
INSERT IGNORE INTO `messagecodes` (`id`, `operationCode`, `operationName`, `speciesCode`, `speciesShortName`, `Typ`, `crhzreporttype`, `localoperationCode`, `revertCode`, `piginitcode`, `Pohlavie`, `showstate`, `infoMsg`, `farmPrefix`, `hideSucklerDairy`, `hideInput`, `animalMandatory`, `showExportFarm`, `showBornDate`, `showDonor`) VALUES
(1, '01', 'Narodenie býčka', 1, 'HD', 'P', 'Z', NULL, '99', 0, 1, 0, '', '', 1, 0, 1, 0, 0, 0),
(2, '02', 'Narodenie jalovičky', 1, 'HD', 'P', 'Z', NULL, '99', 0, 2, 0, '', '', 1, 0, 1, 0, 0, 0),
(3, '08', 'Zmetanie', 1, 'HD', 'P', 'Z', NULL, '99', 0, 0, 0, '', '', 1, 1, 0, 0, 0, 0),
(4, '09', 'Narodenie mŕtveho teľaťa', 1, 'HD', 'P', 'Z', NULL, '99', 0, 0, 0, '', '', 1, 1, 0, 0, 0, 0),
(5, '21', 'Zaradenie býka', 1, 'HD', 'P', 'Z', NULL, '99', 0, 1, 0, '', '', 0, 1, 1, 0, 1, 0),
(6, '22', 'Zaradenie kravy', 1, 'HD', 'P', 'Z', NULL, '99', 0, 2, 0, '', '', 0, 1, 1, 0, 1, 0),
(7, '91', 'Import býka', 1, 'HD', 'P', 'Z', NULL, '99', 0, 1, 1, '', '', 1, 0, 1, 0, 1, 0),
(8, '92', 'Import jalovice', 1, 'HD', 'P', 'Z', NULL, '99', 0, 2, 1, '', '', 0, 0, 1, 0, 1, 0),
(9, '93', 'Import cez inú farmu', 1, 'HD', 'P', 'Z', NULL, '99', 0, 0, 1, '', '', 0, 0, 1, 1, 1, 0),
(10, '100', 'Presun', 1, 'HD', 'P', 'PB', NULL, '99', 0, 0, 0, '', '', 0, 0, 1, 0, 0, 0),
(11, '100', 'Presun', 1, 'HD', 'O', 'PA', NULL, '99', 0, 0, 0, '', '', 0, 1, 1, 0, 0, 0),
(12, '40', 'Odcudzenie', 1, 'HD', 'O', 'Z', NULL, '99', 0, 0, 0, '', '', 1, 1, 1, 0, 0, 0),
(13, '41', 'Predaj', 1, 'HD', 'O', 'Z', NULL, '99', 0, 0, 0, '', '', 1, 1, 1, 0, 0, 0),
(14, '61', 'Domáca porážka', 1, 'HD', 'O', 'Z', NULL, '99', 0, 0, 0, '', '', 1, 1, 1, 0, 0, 0),
(15, '80', 'Vývoz', 1, 'HD', 'O', 'Z', NULL, '99', 0, 0, 1, '', '', 1, 1, 1, 1, 0, 0),
(16, '99', 'Zrušenie hlásenia', 1, 'HD', 'O', 'Z', NULL, NULL, 0, 0, 0, '', '', 1, 1, 1, 0, 0, 0);
-- Pigs: the pig form lists Typ P (mode 0, by farmPrefix of the farm: '' K B) and O (mode 1), only codes with a revertCode
-- ('-1' where none is named, as CEHZPigReport reads it); 01 locks category O and, like 02, takes the own herd number
-- (showExportFarm); 17/76/77 initialise the herd (piginitcode); 18 moves between categories (hideSucklerDairy);
-- 100 by localoperationCode (MessageCodesDAO, ReportDetailsDAO: 70/50/60 out to a farm/K/B, 30/55/65 in), 101 cancels
-- it (getPigAnimalRegisterAutoSupply); 61/62/40/80/90 the sale and count-change prints (FarmPigsPage).
INSERT IGNORE INTO `messagecodes` (`id`, `operationCode`, `operationName`, `speciesCode`, `speciesShortName`, `Typ`, `crhzreporttype`, `localoperationCode`, `revertCode`, `piginitcode`, `Pohlavie`, `showstate`, `infoMsg`, `farmPrefix`, `hideSucklerDairy`, `hideInput`, `animalMandatory`, `showExportFarm`, `showBornDate`, `showDonor`) VALUES
(41, '01', 'Narodenie', 2, 'OS', 'P', 'Z', NULL, '-1', 0, 0, 0, '', '', 0, 0, 0, 1, 0, 0),
(42, '02', 'Zaradenie do chovu', 2, 'OS', 'P', 'Z', NULL, '-1', 0, 0, 0, '', '', 0, 0, 0, 1, 0, 0),
(43, '17', 'Inicializácia stavu', 2, 'OS', 'P', 'Z', NULL, '-1', 1, 0, 0, '', '', 0, 0, 0, 0, 0, 0),
(44, '76', 'Inicializácia stavu s novým číslom', 2, 'OS', 'P', 'Z', NULL, '-1', 1, 0, 0, '', '', 0, 0, 0, 0, 0, 0),
(45, '77', 'Oprava inicializácie stavu', 2, 'OS', 'P', 'Z', NULL, '-1', 1, 0, 0, '', '', 0, 0, 0, 0, 0, 0),
(46, '100', 'Presun', 2, 'OS', 'O', 'PA', '70', '101', 0, 0, 0, '', '', 0, 0, 0, 0, 0, 0),
(47, '100', 'Presun do kafilérie', 2, 'OS', 'O', 'PA', '50', '101', 0, 0, 0, '', '', 0, 0, 0, 0, 0, 0),
(48, '100', 'Presun na bitúnok', 2, 'OS', 'O', 'PA', '60', '101', 0, 0, 0, '', '', 0, 0, 0, 0, 0, 0),
(49, '100', 'Presun', 2, 'OS', 'P', 'PB', '30', '101', 0, 0, 0, '', '', 0, 0, 0, 0, 0, 0),
(50, '100', 'Presun do kafilérie', 2, 'OS', 'P', 'PB', '55', '101', 0, 0, 0, '', 'K', 0, 0, 0, 0, 0, 0),
(51, '100', 'Presun na bitúnok', 2, 'OS', 'P', 'PB', '65', '101', 0, 0, 0, '', 'B', 0, 0, 0, 0, 0, 0),
(52, '101', 'Zrušenie presunu', 2, 'OS', NULL, 'PB', '30', '-1', 0, 0, 0, '', NULL, 0, 0, 0, 0, 0, 0),
(53, '18', 'Preradenie do inej kategórie', 2, 'OS', 'O', 'Z', NULL, '-1', 0, 0, 0, '', '', 1, 0, 0, 0, 0, 0),
(54, '40', 'Odcudzenie', 2, 'OS', 'O', 'Z', NULL, '-1', 0, 0, 0, '', '', 0, 0, 0, 0, 0, 0),
(55, '61', 'Predaj na vlastnú spotrebu', 2, 'OS', 'O', 'Z', NULL, '-1', 0, 0, 0, '', '', 0, 0, 0, 0, 0, 0),
(56, '62', 'Domáca porážka', 2, 'OS', 'O', 'Z', NULL, '-1', 0, 0, 0, '', '', 0, 0, 0, 0, 0, 0),
(57, '80', 'Vývoz', 2, 'OS', 'O', 'Z', NULL, '-1', 0, 0, 1, '', '', 0, 0, 0, 0, 0, 0),
(58, '90', 'Úhyn', 2, 'OS', 'O', 'Z', NULL, '-1', 0, 0, 0, '', '', 0, 0, 0, 0, 0, 0);
-- Sheep: the sheep form lists Typ P (modes 0, 4), O (mode 1), Z (mode 5; 39 by hideSucklerDairy for one or more
-- animals) and adds 100 to P and O; it compares ids: 91/92 and 115/116 births (localoperationCode 1: the birth row
-- pair), 124 the range event of mode 0, 103/104 the mode-5 codes. 11/12 the Excel import, 40-80 the register,
-- 100 revertCode 101 (CEHZSheepReport: a code that is another's revertCode is sent as a cancel).
INSERT IGNORE INTO `messagecodes` (`id`, `operationCode`, `operationName`, `speciesCode`, `speciesShortName`, `Typ`, `crhzreporttype`, `localoperationCode`, `revertCode`, `piginitcode`, `Pohlavie`, `showstate`, `infoMsg`, `farmPrefix`, `hideSucklerDairy`, `hideInput`, `animalMandatory`, `showExportFarm`, `showBornDate`, `showDonor`) VALUES
(91, '01', 'Narodenie - samec', 3, 'OV', 'P', 'Z', '1', NULL, 0, 1, 0, '', '', 0, 0, 1, 0, 0, 0),
(92, '02', 'Narodenie - samica', 3, 'OV', 'P', 'Z', '1', NULL, 0, 2, 0, '', '', 0, 0, 1, 0, 0, 0),
(115, '81', 'Narodenie z embryotransferu - samec', 3, 'OV', 'P', 'Z', '1', NULL, 0, 1, 0, '', '', 0, 0, 1, 0, 0, 0),
(116, '82', 'Narodenie z embryotransferu - samica', 3, 'OV', 'P', 'Z', '1', NULL, 0, 2, 0, '', '', 0, 0, 1, 0, 0, 0),
(124, '21', 'Zaradenie - samec', 3, 'OV', 'P', 'Z', NULL, NULL, 0, 1, 0, '', '', 0, 1, 1, 0, 0, 0),
(125, '22', 'Zaradenie - samica', 3, 'OV', 'P', 'Z', NULL, NULL, 0, 2, 0, '', '', 0, 1, 1, 0, 0, 0),
(126, '11', 'Dovoz - samec', 3, 'OV', 'P', 'Z', NULL, NULL, 0, 1, 1, '', '', 0, 1, 1, 0, 0, 0),
(127, '12', 'Dovoz - samica', 3, 'OV', 'P', 'Z', NULL, NULL, 0, 2, 1, '', '', 0, 1, 1, 0, 0, 0),
(128, '40', 'Odcudzenie', 3, 'OV', 'O', 'Z', NULL, NULL, 0, 0, 0, '', '', 0, 1, 1, 0, 0, 0),
(129, '41', 'Predaj', 3, 'OV', 'O', 'Z', NULL, NULL, 0, 0, 0, '', '', 0, 1, 1, 0, 0, 0),
(130, '51', 'Úhyn', 3, 'OV', 'O', 'Z', NULL, NULL, 0, 0, 0, '', '', 0, 1, 1, 0, 0, 0),
(131, '61', 'Domáca porážka', 3, 'OV', 'O', 'Z', NULL, NULL, 0, 0, 0, '', '', 0, 1, 1, 0, 0, 0),
(132, '80', 'Vývoz', 3, 'OV', 'O', 'Z', NULL, NULL, 0, 0, 1, '', '', 0, 1, 1, 1, 0, 0),
(133, '100', 'Presun', 3, 'OV', 'O', 'PA', NULL, '101', 0, 0, 0, '', '', 0, 1, 1, 0, 0, 0),
(134, '101', 'Zrušenie presunu', 3, 'OV', NULL, 'PA', NULL, NULL, 0, 0, 0, '', NULL, 0, 1, 1, 0, 0, 0),
(103, '39', 'Zmena zamerania', 3, 'OV', 'Z', 'Z', NULL, NULL, 0, 0, 0, '', '', 0, 1, 1, 0, 0, 0),
(104, '39', 'Oprava údajov zvieraťa', 3, 'OV', 'Z', 'Z', NULL, NULL, 0, 0, 0, '', '', 1, 1, 1, 0, 0, 0);
-- Goats: the goat form lists Typ P, O and Z as the sheep form does, without the added 100 (so 100 stands for P and O);
-- 03/04 and 83/84 births, 23/24 inclusions, 13/14 incoming and 11/12 temporary moves as CreateIndRegisterKy names them.
INSERT IGNORE INTO `messagecodes` (`id`, `operationCode`, `operationName`, `speciesCode`, `speciesShortName`, `Typ`, `crhzreporttype`, `localoperationCode`, `revertCode`, `piginitcode`, `Pohlavie`, `showstate`, `infoMsg`, `farmPrefix`, `hideSucklerDairy`, `hideInput`, `animalMandatory`, `showExportFarm`, `showBornDate`, `showDonor`) VALUES
(200, '03', 'Narodenie - samec', 4, 'KY', 'P', 'Z', '1', NULL, 0, 1, 0, '', '', 0, 0, 1, 0, 0, 0),
(201, '04', 'Narodenie - samica', 4, 'KY', 'P', 'Z', '1', NULL, 0, 2, 0, '', '', 0, 0, 1, 0, 0, 0),
(202, '83', 'Narodenie z embryotransferu - samec', 4, 'KY', 'P', 'Z', '1', NULL, 0, 1, 0, '', '', 0, 0, 1, 0, 0, 0),
(203, '84', 'Narodenie z embryotransferu - samica', 4, 'KY', 'P', 'Z', '1', NULL, 0, 2, 0, '', '', 0, 0, 1, 0, 0, 0),
(204, '23', 'Zaradenie - samec', 4, 'KY', 'P', 'Z', NULL, NULL, 0, 1, 0, '', '', 0, 1, 1, 0, 0, 0),
(205, '24', 'Zaradenie - samica', 4, 'KY', 'P', 'Z', NULL, NULL, 0, 2, 0, '', '', 0, 1, 1, 0, 0, 0),
(206, '13', 'Dovoz - samec', 4, 'KY', 'P', 'Z', NULL, NULL, 0, 1, 1, '', '', 0, 1, 1, 0, 0, 0),
(207, '14', 'Dovoz - samica', 4, 'KY', 'P', 'Z', NULL, NULL, 0, 2, 1, '', '', 0, 1, 1, 0, 0, 0),
(208, '100', 'Presun', 4, 'KY', 'P', 'PB', NULL, '101', 0, 0, 0, '', '', 0, 1, 1, 0, 0, 0),
(209, '100', 'Presun', 4, 'KY', 'O', 'PA', NULL, '101', 0, 0, 0, '', '', 0, 1, 1, 0, 0, 0),
(210, '101', 'Zrušenie presunu', 4, 'KY', NULL, 'PA', NULL, NULL, 0, 0, 0, '', NULL, 0, 1, 1, 0, 0, 0),
(211, '11', 'Dočasné premiestnenie - samec', 4, 'KY', 'O', 'Z', NULL, NULL, 0, 1, 0, '', '', 0, 1, 1, 0, 0, 0),
(212, '12', 'Dočasné premiestnenie - samica', 4, 'KY', 'O', 'Z', NULL, NULL, 0, 2, 0, '', '', 0, 1, 1, 0, 0, 0),
(213, '40', 'Odcudzenie', 4, 'KY', 'O', 'Z', NULL, NULL, 0, 0, 0, '', '', 0, 1, 1, 0, 0, 0),
(214, '41', 'Predaj', 4, 'KY', 'O', 'Z', NULL, NULL, 0, 0, 0, '', '', 0, 1, 1, 0, 0, 0),
(215, '51', 'Úhyn', 4, 'KY', 'O', 'Z', NULL, NULL, 0, 0, 0, '', '', 0, 1, 1, 0, 0, 0),
(216, '61', 'Domáca porážka', 4, 'KY', 'O', 'Z', NULL, NULL, 0, 0, 0, '', '', 0, 1, 1, 0, 0, 0),
(217, '80', 'Vývoz', 4, 'KY', 'O', 'Z', NULL, NULL, 0, 0, 1, '', '', 0, 1, 1, 1, 0, 0),
(218, '39', 'Zmena zamerania', 4, 'KY', 'Z', 'Z', NULL, NULL, 0, 0, 0, '', '', 0, 1, 1, 0, 0, 0),
(219, '39', 'Oprava údajov zvieraťa', 4, 'KY', 'Z', 'Z', NULL, NULL, 0, 0, 0, '', '', 1, 1, 1, 0, 0, 0);
