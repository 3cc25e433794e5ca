// Stand-in for the maker's product name converter (Privalix.ProductInfoConverter); the name format is this stand-in's own.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using TwinCAT;

namespace Privalix
{
    /// <summary>
    /// Turns vendor, product code and revision into one readable name, "V0x00000002-P0x1C213052-R0x00100000"
    /// (each value as 8 upper-case hex digits), and back. Only names of exactly this form convert back.
    /// </summary>
    public static class ProductInfoConverter
    {
        private static readonly Regex Format = new Regex("^V0x([0-9A-F]{8})-P0x([0-9A-F]{8})-R0x([0-9A-F]{8})$", RegexOptions.CultureInvariant);

        public static string Convert(int productCode, int revision, int vendorId) =>
            string.Format(CultureInfo.InvariantCulture, "V0x{0:X8}-P0x{1:X8}-R0x{2:X8}", vendorId, productCode, revision);

        public static ProductInfo Convert(string fullName) =>
            TryConvert(fullName, out ProductInfo info) ? info : throw new FormatException($"'{fullName}' is not a product name of the form V0x........-P0x........-R0x........");

        public static bool TryConvert(string fullName, out ProductInfo info)
        {
            Match m = fullName == null ? Match.Empty : Format.Match(fullName);
            info = m.Success ? new ProductInfo(Hex(m.Groups[2].Value), Hex(m.Groups[3].Value), Hex(m.Groups[1].Value)) : null;
            return m.Success;
        }

        private static int Hex(string s) => unchecked((int)uint.Parse(s, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture));
    }
}
