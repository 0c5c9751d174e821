-- The four tables that the backup reads, each keyed by its cursor's ORDER BY.
CREATE TABLE IF NOT EXISTS `FECab` (
	`EmpresaId` BIGINT NOT NULL,
	`FECabId` BIGINT NOT NULL,
	`FEIDDocFchEmis` DATE NULL,
	`FEIDDocNro` INT NULL,
	`FEIDDocSerie` CHAR(13) NULL,
	`FEIDDocTipoCFE` SMALLINT NULL,
	`EmpresaRUC` BIGINT NOT NULL,
	`FEXMLFirmadoSinSobre` LONGTEXT NULL,
	`FEFechaAlta` DATETIME NOT NULL,
	PRIMARY KEY (`EmpresaId`, `FECabId`)
);

CREATE TABLE IF NOT EXISTS `Sobre` (
	`EmpresaId` BIGINT NOT NULL,
	`SobreId` BIGINT NOT NULL,
	`SobreFecha` DATETIME NOT NULL,
	`EmpresaRUC` BIGINT NOT NULL,
	`SobreXMLGenerado` LONGTEXT NOT NULL,
	PRIMARY KEY (`EmpresaId`, `SobreId`)
);

CREATE TABLE IF NOT EXISTS `SobreEE` (
	`EmpresaId` BIGINT NOT NULL,
	`SobreEEId` BIGINT NOT NULL,
	`SobreEEFecha` DATETIME NULL,
	`EmpresaRUC` BIGINT NOT NULL,
	`SobreEEACKCFE` LONGTEXT NULL,
	`SobreEEACKSobre` LONGTEXT NULL,
	`SobreEEXMLGenerado` LONGTEXT NULL,
	PRIMARY KEY (`EmpresaId`, `SobreEEId`)
);

CREATE TABLE IF NOT EXISTS `ResumenHistorico` (
	`EmpresaId` BIGINT NOT NULL,
	`ResumenHisoricoSecuencia` SMALLINT NOT NULL,
	`ResumenPendienteFecha` DATETIME NOT NULL,
	`ResumenPendienteSecuencia` SMALLINT NOT NULL,
	`EmpresaRUC` BIGINT NOT NULL,
	`ResumenHistoricoXML` LONGTEXT NOT NULL,
	PRIMARY KEY (`EmpresaId`, `ResumenHisoricoSecuencia`)
);
