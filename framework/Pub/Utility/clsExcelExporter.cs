using System.Data;
using System.IO;
using System.Windows.Forms;
using OfficeOpenXml;

namespace jalmeBex.Pub.Utility
{
    /// <summary>
    /// Exports tables to an Excel workbook that the user names, one sheet a table.
    /// </summary>
    public class clsExcelExporter
    {
        /// <summary>
        /// The file to write; when empty, a save dialog asks for it.
        /// </summary>
        public string m_strFileName;

        /// <summary>
        /// True when the workbook was written; false when the user cancelled or writing failed.
        /// </summary>
        public bool m_mthExport(DataSet p_dsData)
        {
            if (string.IsNullOrEmpty(m_strFileName))
            {
                using (SaveFileDialog dlg = new SaveFileDialog { Filter = "Excel|*.xlsx", FileName = p_dsData.Tables.Count > 0 ? p_dsData.Tables[0].TableName : "" })
                {
                    if (dlg.ShowDialog() != DialogResult.OK) return false;
                    m_strFileName = dlg.FileName;
                }
            }
            try
            {
                using (ExcelPackage objPackage = new ExcelPackage())
                {
                    foreach (DataTable dt in p_dsData.Tables)
                    {
                        objPackage.Workbook.Worksheets.Add(dt.TableName).Cells["A1"].LoadFromDataTable(dt, true);
                    }
                    File.WriteAllBytes(m_strFileName, objPackage.GetAsByteArray());
                }
                return true;
            }
            catch (System.Exception ex)
            {
                new clsLogText().LogError(ex);
                return false;
            }
        }
    }
}
