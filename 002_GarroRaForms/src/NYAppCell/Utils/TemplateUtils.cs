using System.Collections.Generic;
using System.Security;
using System.Text.RegularExpressions;
using AxCELL50LibU;

namespace NYAppCell.Utils
{
    /// <summary>
    /// Builds a table's XML from an XML template: each {NAME} in the template becomes the value set
    /// with SetValue, else the text of the table's cell variable NAME, else empty; values are
    /// XML-escaped. The set values serve the next Build only.
    /// </summary>
    public static class TemplateUtils
    {
        private static readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public static void SetValue(string key, string value)
        {
            lock (_values)
            {
                _values[key] = value;
            }
        }

        public static string Build(AxCell cell, string xmlTemplate)
        {
            lock (_values)
            {
                var xml = Regex.Replace(xmlTemplate ?? "", @"\{([A-Za-z_][A-Za-z0-9_]*)\}", m =>
                {
                    string value;
                    if (!_values.TryGetValue(m.Groups[1].Value, out value))
                    {
                        int col = 0, row = 0, sheet = 0;
                        value = cell != null && cell.GetCellVar(m.Groups[1].Value, ref col, ref row, ref sheet) ? cell.GetCellString(col, row, sheet) : "";
                    }
                    return SecurityElement.Escape(value ?? "");
                });
                _values.Clear();
                return xml;
            }
        }
    }
}
