/*
 * Runs SQL against PostgreSQL through Npgsql. Each of Query, Execute and Scalar opens its own
 * connection with Open, builds the command with Command and disposes both before it returns, so no
 * connection stays open between calls. Open takes its connection string from ConnectionString on
 * every call.
 */
using System;
using System.Configuration;
using System.Data;
using System.Text;
using Npgsql;

namespace jalmeBex.Base.Global.Data
{
    /// <summary>
    /// Runs SQL on the database of the connection string "ris" in the exe's config (the variable
    /// RIS_CONNECTION overrides it). A ? outside quotes is a parameter, bound by position.
    /// </summary>
    public static class clsDbHelper
    {
        public static string ConnectionString
        {
            get
            {
                string strEnv = Environment.GetEnvironmentVariable("RIS_CONNECTION");
                // An unset or empty variable falls through to the config entry. If neither is
                // present, the result is null.
                if (!string.IsNullOrEmpty(strEnv)) return strEnv;
                ConnectionStringSettings objSetting = ConfigurationManager.ConnectionStrings["ris"];
                return objSetting == null ? null : objSetting.ConnectionString;
            }
        }

        public static NpgsqlConnection Open()
        {
            NpgsqlConnection objConn = new NpgsqlConnection(ConnectionString);
            objConn.Open();
            return objConn;
        }

        public static NpgsqlCommand Command(NpgsqlConnection p_objConn, string p_strSql, object[] p_objArgs)
        {
            StringBuilder sb = new StringBuilder();
            int intIndex = 0;
            bool blnQuoted = false;
            foreach (char c in p_strSql)
            {
                // Each single quote flips the quoted state. A doubled quote ('') flips it twice,
                // so the state after it is unchanged.
                if (c == '\'') blnQuoted = !blnQuoted;
                if (c == '?' && !blnQuoted)
                {
                    // The placeholders are numbered in order of appearance. For example, "a = ?
                    // and b = 'x?' and c = ?" becomes "a = @p0 and b = 'x?' and c = @p1".
                    sb.Append("@p" + intIndex++);
                }
                else
                {
                    sb.Append(c);
                }
            }
            NpgsqlCommand objCmd = new NpgsqlCommand(sb.ToString(), p_objConn);
            for (int i = 0; p_objArgs != null && i < p_objArgs.Length; i++)
            {
                // Parameter pi takes the i-th argument, matching the i-th placeholder. A null
                // argument is bound as DBNull, so it reaches the database as SQL NULL.
                objCmd.Parameters.AddWithValue("p" + i, p_objArgs[i] ?? DBNull.Value);
            }
            return objCmd;
        }

        public static DataTable Query(string p_strSql, params object[] p_objArgs)
        {
            using (NpgsqlConnection objConn = Open())
            using (NpgsqlCommand objCmd = Command(objConn, p_strSql, p_objArgs))
            using (NpgsqlDataAdapter objAdapter = new NpgsqlDataAdapter(objCmd))
            {
                DataTable dtb = new DataTable();
                objAdapter.Fill(dtb);
                return dtb;
            }
        }

        public static int Execute(string p_strSql, params object[] p_objArgs)
        {
            using (NpgsqlConnection objConn = Open())
            using (NpgsqlCommand objCmd = Command(objConn, p_strSql, p_objArgs))
            {
                return objCmd.ExecuteNonQuery();
            }
        }

        public static object Scalar(string p_strSql, params object[] p_objArgs)
        {
            using (NpgsqlConnection objConn = Open())
            using (NpgsqlCommand objCmd = Command(objConn, p_strSql, p_objArgs))
            {
                object obj = objCmd.ExecuteScalar();
                // A SQL NULL comes back as null, the same as a query that returns no rows, so
                // callers only need to test for null.
                return obj == DBNull.Value ? null : obj;
            }
        }
    }
}
