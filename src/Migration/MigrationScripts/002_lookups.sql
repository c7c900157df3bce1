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
