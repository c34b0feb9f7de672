-- Sample data: a few parts, two PCBAs with their BOM, stock in normal, PT, on-order and reserved
-- places, one MFG order with one sent, one prepared and one Pater Noster (ToPT) delivery note, two users. PCBA-200's BOM
-- names X-OLD1, a PN that the PartNumber table lacks (a wrong SC_PN).
INSERT INTO `Case` VALUES ('0603', 'Chip 0603', 'SMD'), ('LQFP48', 'Quad flat pack 48 pins', 'SMD'), ('5MM', 'Radial 5 mm', 'THT');
INSERT INTO `PartNumber` VALUES
  ('R-10K', 'Resistor 10k 1%', 'Thick film resistor 10 kOhm 1% 0.1 W', '0603', 'admin', 'Design', 'OK'),
  ('C-100N', 'Capacitor 100nF', 'Ceramic capacitor 100 nF 50 V X7R', '0603', 'admin', 'Released', 'OK'),
  ('U-MCU1', 'Microcontroller', '32-bit microcontroller 48 pins', 'LQFP48', 'designer', 'Released', 'To check'),
  ('D-LED1', 'LED red', 'Red LED 5 mm', '5MM', 'designer', 'Design', 'OK');
INSERT INTO `MPN` VALUES ('RC0603FR-0710KL', 'Yageo', 'R-10K'), ('GRM188R71H104KA93D', 'Murata', 'C-100N'),
  ('STM32F103C8T6', 'ST', 'U-MCU1'), ('L-53HD', 'Kingbright', 'D-LED1');
INSERT INTO `PCBAssembly` VALUES ('PCBA-100', 'Controller board', 'admin', 0, 0), ('PCBA-200', 'LED board', 'designer', 0, 1);
INSERT INTO `BOM` (`PCB`, `Part Number`, `Unitary Qty`, `Ref`) VALUES
  ('PCBA-100', 'R-10K', 4, 'R1-R4'), ('PCBA-100', 'C-100N', 2, 'C1,C2'), ('PCBA-100', 'U-MCU1', 1, 'U1'),
  ('PCBA-200', 'R-10K', 2, 'R1,R2'), ('PCBA-200', 'D-LED1', 3, 'D1-D3'), ('PCBA-200', 'X-OLD1', 1, 'J1');
INSERT INTO `Stock` (`ID`, `Part Number`, `Qty`, `Cabinet/Shelf`, `Drawer`, `Box`, `On Order`, `Reserved`, `PCBA prod.`) VALUES
  (1, 'R-10K', 100, 'A1', '2', '3', 0, 0, ''),
  (2, 'R-10K', 20, 'PT', '1', '4', 0, 0, ''),
  (3, 'C-100N', 5, 'A2', '1', '1', 0, 0, ''),
  (4, 'C-100N', 50, 'B1', '', '', 1, 0, 'PCBA-100'),
  (5, 'U-MCU1', 2, 'RES-PCBA-100', '', '', 0, 1, ''),
  (6, 'D-LED1', 10, 'A3', '1', '2', 0, 0, '');
INSERT INTO `MFGorder` VALUES ('MO-1', 'PCBA-100', 3, 'AssemblyCo', 'PCBA', '2026-12-01');
INSERT INTO `BL` VALUES ('DN-1', 'MO-1', 1, 0, 'First delivery'), ('DN-2', 'MO-1', 0, 0, 'Second delivery'),
  ('DN-3', 'MO-1', 0, 1, 'To the Pater Noster');
INSERT INTO `BOMorder` (`DN N°`, `PN`, `Unitary Qty`, `Delivered Qty`, `Stock ID`, `SuppliedMFR`, `Returned`) VALUES
  ('DN-1', 'R-10K', 4, 14, 1, 0, 0),
  ('DN-1', 'C-100N', 2, 6, 3, 0, 0),
  ('DN-2', 'U-MCU1', 1, 1, 5, 0, 0);
INSERT INTO `users` VALUES ('admin', '8da193366e1554c08b2870c50f737b9587c3372b656151c4a96028af26f51334', 1),
  ('designer', 'e5bae7b6909f6aa5703f8b79d006a4dbf1f1c6f05b1a7a1defc5944a20e94188', 0);
INSERT INTO `DBProperties` VALUES ('1.0.0.0', 'PCBA');
