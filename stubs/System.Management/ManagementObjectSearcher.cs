// Stand-in for System.Management.ManagementObjectSearcher (WMI): runs "select * from <class> [where ...]"
// against the classes that clsWmiMachine reads from this machine.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string m_strQuery;

        public ManagementObjectSearcher(string queryString)
        {
            m_strQuery = queryString;
        }

        public ManagementObjectCollection Get()
        {
            // The select list is ignored, so every property comes back, whereas WMI returns only
            // the named ones.
            Match m = Regex.Match(m_strQuery, @"from\s+(\w+)(?:\s+where\s+(.*))?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success)
            {
                throw new ManagementException("Invalid query");
            }
            List<ManagementObject> lstResult = new List<ManagementObject>();
            string strWhere = m.Groups[2].Value;
            foreach (ManagementObject obj in clsWmiMachine.Instances(m.Groups[1].Value))
            {
                if (Matches(obj, strWhere))
                {
                    lstResult.Add(obj);
                }
            }
            return new ManagementObjectCollection(lstResult);
        }

        /// <summary>
        /// A where clause of Property = 'value' terms joined by OR (any) or AND (all).
        /// </summary>
        private static bool Matches(ManagementBaseObject obj, string strWhere)
        {
            if (string.IsNullOrWhiteSpace(strWhere))
            {
                return true;
            }
            bool blnOr = Regex.IsMatch(strWhere, @"\sor\s", RegexOptions.IgnoreCase);
            // Only Property = 'value' terms count; other WQL conditions and grouping are skipped,
            // unlike WMI.
            MatchCollection terms = Regex.Matches(strWhere, @"(\w+)\s*=\s*'([^']*)'");
            foreach (Match t in terms)
            {
                object objValue = obj.GetPropertyValue(t.Groups[1].Value);
                bool blnHit = objValue != null && string.Equals(objValue.ToString(), t.Groups[2].Value, StringComparison.OrdinalIgnoreCase);
                if (blnHit && blnOr) return true;
                if (!blnHit && !blnOr) return false;
            }
            return !blnOr;
        }

        public void Dispose()
        {
        }
    }
}
