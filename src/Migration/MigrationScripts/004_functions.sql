-- Per-login database: F_ABPAIRENABLE(reportId, farmCode), which the sheep report list calls (ReportHeaderOvDAO): 1 while
-- a cattle movement report of pair A/B (HD_A odsun, HD_B prísun) still has lines for this farm without their pair report.
-- ReportHeaderDAO computes the same inline ("náhrada F_ABPAIRENABLE").
CREATE FUNCTION IF NOT EXISTS `F_ABPAIRENABLE`(pReportId INT, pFarmCode VARCHAR(255) CHARSET utf8mb4 COLLATE utf8mb4_unicode_ci) RETURNS INT
READS SQL DATA
RETURN (SELECT CASE WHEN (COUNT(d.reportCode) - COUNT(p.reportCode) <= 0) THEN 0 ELSE 1 END
  FROM reportdetailview d
  LEFT JOIN reportdetailview p ON d.cislo = p.cislo AND d.datum = p.datum
    AND ((d.reportCode LIKE '%HD_A%' AND p.reportCode LIKE '%HD_B%') OR (d.reportCode LIKE '%HD_B%' AND p.reportCode LIKE '%HD_A%'))
  WHERE d.reportId = pReportId
    AND ((d.reportCode LIKE '%HD_B%' AND d.farmCode = pFarmCode) OR (d.reportCode LIKE '%HD_A%' AND d.farmCode <> pFarmCode)));
