// Stand-in for the host framework's ADS address type (TwinCAT.Ads.AmsAddress).
namespace TwinCAT.Ads
{
    /// <summary>An ADS device address; 001 only uses the empty (local, unset) address.</summary>
    public sealed class AmsAddress
    {
        public static readonly AmsAddress Empty = new AmsAddress();

        private AmsAddress() { }
    }
}
