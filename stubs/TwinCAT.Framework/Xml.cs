// Stand-in for the host framework's XML helpers (TwinCAT.Utilities.Xml.XmlUtil).
using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace TwinCAT.Utilities.Xml
{
    public static class XmlUtil
    {
        /// <summary>"#x1018"/"0x1018" is hex (read as uint, cast unchecked to int); anything else is invariant decimal.</summary>
        public static int ReadHexIntValue(string value)
        {
            ArgumentNullException.ThrowIfNull(value);
            string s = value.Trim();
            if (s.StartsWith("#x", StringComparison.OrdinalIgnoreCase) || s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return unchecked((int)uint.Parse(s.AsSpan(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture));
            long v = long.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
            if (v < int.MinValue || v > uint.MaxValue) throw new OverflowException($"'{s}' does not fit in 32 bits");
            return unchecked((int)v);
        }

        /// <summary>true/false/1/0, case-insensitive.</summary>
        public static bool ReadBoolean(string value)
        {
            ArgumentNullException.ThrowIfNull(value);
            string s = value.Trim();
            if (s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase)) return true;
            if (s == "0" || s.Equals("false", StringComparison.OrdinalIgnoreCase)) return false;
            throw new FormatException($"'{value}' is not a boolean");
        }

        /// <summary>Reads the current element's hex text (whitespace ignored) and leaves the reader past its end tag.</summary>
        public static byte[] ReadElementContentAsBinHex(XmlReader reader)
        {
            string text = reader.ReadElementContentAsString();
            var hex = new StringBuilder(text.Length);
            foreach (char c in text)
                if (!char.IsWhiteSpace(c)) hex.Append(c);
            return Convert.FromHexString(hex.ToString());
        }
    }
}
