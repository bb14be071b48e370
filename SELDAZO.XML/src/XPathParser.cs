using System;
using System.Text.RegularExpressions;

namespace SELDAZO.XML
{
    /// <summary>
    /// Zerlegt XPath-Ausdrücke auf Basis von Strings
    /// </summary>
    public class XPathParser
    {
        #region Public Instance Properties/Fields

        public static readonly string XPathDelimiter = "/";
        /// <summary>
        /// Regex-escaped pattern. GetXPath strips the backslashes and replaces N with the index.
        /// </summary>
        public static readonly string XPathList = @"\[N\]";
        public static readonly string XPathAttribute = "@";
        public static readonly string XPathValue = "=";

        /// <summary>
        /// Ermittelt den Attribut-Namen eines XPath-Ausdrucks
        /// </summary>
        /// <param name="xPath">XPath-Ausdruck</param>
        /// <returns></returns>
        public static string GetXPathAttName(string xPath)
        {
            if (xPath.Length > 0)
            {
                int attIdx = AttributeAt(xPath);

                if (attIdx > -1)
                {
                    int valIdx = ValueAt(xPath);

                    // The name runs up to "=" only when "=" follows "@". Otherwise everything
                    // after "@" is taken, e.g. "item=a@b" yields "b".
                    if (valIdx > attIdx)
                        return xPath.Substring(attIdx + 1, valIdx - attIdx - 1);

                    return xPath.Substring(attIdx + 1);
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Ermittelt den Wert eines Attribut XPath-Ausdrucks
        /// </summary>
        /// <param name="xPath">XPath-Ausdruck</param>
        /// <returns></returns>
        public static string GetXPathValue(string xPath)
        {
            if (xPath.Length > 0)
            {
                int valIdx = ValueAt(xPath);

                // Everything after the first "=" is taken, so the value may itself contain "=" or
                // "@".
                if (valIdx > -1)
                    return xPath.Substring(valIdx + 1);
            }

            return String.Empty;
        }

        /// <summary>
        /// Ermittelt den Filter-String eines XPath-Ausdrucks
        /// </summary>
        /// <param name="xPath">XPath-Ausdruck</param>
        /// <returns></returns>
        public static string GetXPathList(string xPath)
        {
            // Any number of digits is matched, so "[3]" gives index 3 and "[12]" index 12.
            Regex patternRegex = new Regex(@"\[\d+\]");
            Match patternMatch = patternRegex.Match(xPath);

            if (patternMatch.Success)
                return patternMatch.Value;

            return String.Empty ;
        }

        /// <summary>
        /// Ermittelt den 0-basierenden Index des XPath-Ausdrucks innerhalb eines NodeList
        /// </summary>
        /// <param name="xPath">XPath-Ausdruck</param>
        /// <returns></returns>
        public static int GetXPathListIdx(string xPath)
        {
            // Returns -1 when there is no position filter. The index is 0-based.
            string filter = GetXPathList(xPath).Replace("[", "").Replace("]", "");

            if (filter.Length > 0)
                return Convert.ToInt32(filter);

            return -1;
        }

        /// <summary>
        /// Ermittelt die Stelle im XPath-Ausdruck an der das Attritut definiert wurde
        /// </summary>
        /// <param name="xPath">XPath-Ausdruck</param>
        /// <returns></returns>
        public static int AttributeAt(string xPath)
        {
            if (xPath.Length > 0)
                return xPath.IndexOf(XPathAttribute);

            return -1;
        }

        /// <summary>
        /// Ermittelt die Stelle im XPath-Ausdruck an der der Wert definiert wurde
        /// </summary>
        /// <param name="xPath">XPath-Ausdruck</param>
        /// <returns></returns>
        public static int ValueAt(string xPath)
        {
            if (xPath.Length > 0)
                return xPath.IndexOf(XPathValue);

            return -1;
        }

        /// <summary>
        /// Ermittelt den Namen des Nodes
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        public static string GetCleanNodeName(string xPath)
        {
            // Example: "item[2]@id=5". The attribute name "id" is found, and removing "@id" gives
            // "item[2]=5". Removing "[2]" gives "item=5", and cutting at "=" leaves "item".
            string retval = xPath;
            string attName = GetXPathAttName(xPath);

            // The attribute part must be removed before the value cut, because the value may
            // contain the attribute text.
            if (attName.Length > 0)                
                retval = xPath.Replace(XPathAttribute + attName, "");

            string filter = GetXPathList(xPath);

            if (filter.Length > 0)
                retval = retval.Replace(filter, "");

            int valIdx = ValueAt(retval);

            if (valIdx > -1)
                retval = retval.Substring(0, valIdx);

            return retval;
        }

        /// <summary>
        /// Splittet den XPath-Ausdruck in die einzelnen Knoten
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        public static string[] GetXPathParts(string xPath)
        {
            // A leading or trailing "/" produces an empty segment, and that empty segment matches
            // no element name.
            Regex patternRegex = new Regex(XPathDelimiter);

            return patternRegex.Split(xPath);
        }
        #endregion
    }
}
