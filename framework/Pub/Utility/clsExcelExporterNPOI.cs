using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace jalmeBex.Pub.Utility
{
    /// <summary>
    /// Writes a DataSet to an .xlsx workbook the user names (NPOI): one sheet per table, the
    /// column names as the first row.
    /// </summary>
    public class clsExcelExporterNPOI
    {
        public DataSet DataSource { get; set; }

        /// <summary>
        /// Asks for the file and writes it; false when cancelled, when there is no data, or on
        /// an error (logged).
        /// </summary>
        public bool m_mthExport()
        {
            if (DataSource == null || DataSource.Tables.Count == 0) return false;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "Excel 工作簿|*.xlsx";
                dlg.FileName = (DataSource.DataSetName ?? "导出") + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xlsx";
                if (dlg.ShowDialog() != DialogResult.OK) return false;
                try
                {
                    m_mthWrite(dlg.FileName);
                    return true;
                }
                catch (Exception ex)
                {
                    new clsLogText().LogError(ex);
                    return false;
                }
            }
        }

        private void m_mthWrite(string p_strFile)
        {
            IWorkbook objBook = new XSSFWorkbook();
            foreach (DataTable dtb in DataSource.Tables)
            {
                // A table name may hold characters a sheet name can't (the statistics tab's "换算系数:20").
                ISheet objSheet = objBook.CreateSheet(string.IsNullOrEmpty(dtb.TableName) ? "Sheet" + (objBook.NumberOfSheets + 1) : NPOI.SS.Util.WorkbookUtil.CreateSafeSheetName(dtb.TableName));
                IRow objHead = objSheet.CreateRow(0);
                for (int c = 0; c < dtb.Columns.Count; c++)
                {
                    objHead.CreateCell(c).SetCellValue(dtb.Columns[c].ColumnName);
                }
                for (int r = 0; r < dtb.Rows.Count; r++)
                {
                    IRow objRow = objSheet.CreateRow(r + 1);
                    for (int c = 0; c < dtb.Columns.Count; c++)
                    {
                        object objValue = dtb.Rows[r][c];
                        objRow.CreateCell(c).SetCellValue(objValue == null || objValue == DBNull.Value ? "" : objValue.ToString());
                    }
                }
            }
            using (FileStream fs = new FileStream(p_strFile, FileMode.Create, FileAccess.Write))
            {
                objBook.Write(fs);
            }
        }
    }
}
