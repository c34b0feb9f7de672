-- Schema of the parts database (MariaDB/MySQL).
CREATE TABLE `PartNumber` (`Part Number` VARCHAR(64) PRIMARY KEY, `Short Description` VARCHAR(255) NOT NULL DEFAULT '',
  `Description` VARCHAR(1024) NOT NULL DEFAULT '', `Case` VARCHAR(64) NOT NULL DEFAULT '', `Designer` VARCHAR(64) NOT NULL DEFAULT '',
  `Status` VARCHAR(32) NOT NULL DEFAULT '', `Quality` VARCHAR(32) NOT NULL DEFAULT '');
CREATE TABLE `MPN` (`MPN` VARCHAR(64) PRIMARY KEY, `Manufacturer` VARCHAR(64) NOT NULL DEFAULT '', `Part Number` VARCHAR(64) NOT NULL);
CREATE TABLE `Case` (`Case` VARCHAR(64) PRIMARY KEY, `Description` VARCHAR(255) NOT NULL DEFAULT '', `Mounting` VARCHAR(16) NOT NULL DEFAULT '');
CREATE TABLE `PCBAssembly` (`PCB` VARCHAR(64) PRIMARY KEY, `Description` VARCHAR(255) NOT NULL DEFAULT '', `Designer` VARCHAR(64) NOT NULL DEFAULT '',
  `Protected` BOOLEAN NOT NULL DEFAULT 0, `Archived` BOOLEAN NOT NULL DEFAULT 0);
CREATE TABLE `BOM` (`ID` INT AUTO_INCREMENT PRIMARY KEY, `PCB` VARCHAR(64) NOT NULL, `Part Number` VARCHAR(64) NOT NULL,
  `Unitary Qty` INT NOT NULL DEFAULT 1, `Ref` VARCHAR(255) NOT NULL DEFAULT '');
-- A stock row: its place (Cabinet/Shelf 'PT' is the Pater Noster), on order for a PCBA production, or reserved.
CREATE TABLE `Stock` (`ID` INT AUTO_INCREMENT PRIMARY KEY, `Part Number` VARCHAR(64) NOT NULL, `Qty` INT NOT NULL DEFAULT 0,
  `Cabinet/Shelf` VARCHAR(32) NOT NULL DEFAULT '', `Drawer` VARCHAR(32) NOT NULL DEFAULT '', `Box` VARCHAR(32) NOT NULL DEFAULT '',
  `On Order` BOOLEAN NOT NULL DEFAULT 0, `Reserved` BOOLEAN NOT NULL DEFAULT 0, `PCBA prod.` VARCHAR(64) NOT NULL DEFAULT '');
CREATE TABLE `MFGorder` (`MFG Order` VARCHAR(32) PRIMARY KEY, `PCBA` VARCHAR(64) NOT NULL, `Boards Qty` INT NOT NULL DEFAULT 0,
  `MFG Name` VARCHAR(64) NOT NULL DEFAULT '', `Type` VARCHAR(16) NOT NULL DEFAULT 'PCBA', `Date` DATE NULL);
-- Delivery notes (DN) of the MFG orders.
CREATE TABLE `BL` (`DN N°` VARCHAR(32) PRIMARY KEY, `MFG Order` VARCHAR(32) NOT NULL, `Sent` BOOLEAN NOT NULL DEFAULT 0,
  `ToPT` BOOLEAN NOT NULL DEFAULT 0, `Remark` VARCHAR(255) NOT NULL DEFAULT '');
-- Lines of the delivery notes: a PN prepared from a stock row, or supplied by the manufacturer.
CREATE TABLE `BOMorder` (`N°` INT AUTO_INCREMENT PRIMARY KEY, `DN N°` VARCHAR(32) NOT NULL, `PN` VARCHAR(64) NOT NULL,
  `Unitary Qty` INT NOT NULL DEFAULT 0, `Delivered Qty` INT NOT NULL DEFAULT 0, `Stock ID` INT NULL,
  `SuppliedMFR` BOOLEAN NOT NULL DEFAULT 0, `Returned` BOOLEAN NOT NULL DEFAULT 0);
-- PNs moved to the Pater Noster for a delivery note.
CREATE TABLE `BOMorderPT` (`N°` INT AUTO_INCREMENT PRIMARY KEY, `DN N°` VARCHAR(32) NOT NULL, `PN` VARCHAR(64) NOT NULL,
  `Unitary Qty` INT NOT NULL DEFAULT 0, `Delivered Qty` INT NOT NULL DEFAULT 0, `Stock ID` INT NULL, `MovedToPTStockID` INT NULL,
  `Remark` VARCHAR(255) NOT NULL DEFAULT '');
-- Password: SHA-256 of "user:password" in hexadecimal.
CREATE TABLE `users` (`Username` VARCHAR(64) PRIMARY KEY, `Password` VARCHAR(64) NOT NULL, `Admin` BOOLEAN NOT NULL DEFAULT 0);
-- PathPCBA: folder of the PCBA folders ("\" separated, relative to the program's folder or absolute).
CREATE TABLE `DBProperties` (`LatestVersion` VARCHAR(32) NOT NULL, `PathPCBA` VARCHAR(255) NOT NULL DEFAULT '');
