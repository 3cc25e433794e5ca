using System.Xml;
using System.Xml.XPath;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
    /// <summary>
    /// Holds DPRAM size, sync manager count and FMMU count. The constructor reads nothing, so all
    /// three stay 0.
    /// </summary>
    public class EtherCATController
    {
        internal const string XML_ROOT = "EtherCATController";
        private const string XML_DPRAMSIZE = "DpramSize";
        private const string XML_SMCOUNT = "SmCount";
        private const string XML_FMMUCOUNT = "FmmuCount";

        private int _dpramSize;
        private int _smCount;
        private int _fmmuCount;

        /// <summary>
        /// The reader is not advanced here, so a caller must move past the element itself.
        /// </summary>
        internal EtherCATController(XmlReader reader)
        {
        }

        public int DpramSize
        {
            get { return _dpramSize; }
        }

        public int SmCount
        {
            get { return _smCount; }
        }

        public int FmmuCount
        {
            get { return _fmmuCount; }
        }
    }
}
