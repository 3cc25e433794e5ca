using System;
using System.Globalization;
using System.Xml;
using TwinCAT;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
    /// <summary>
    /// Gives a reference to an Ethercat slave (used for InfoData typeDescriptions).
    /// </summary>
    public class EcSlaveType : EcSlaveRef
    {
        #region XML Constants
        /// <summary>
        /// the root of the child
        /// </summary>
        internal new const string XML_ROOT = "Type";
        /// <summary>
        /// product code attribute
        /// </summary>
        private const string XML_PRODUCTCODE_ATTRIBUTE = "ProductCode";
        /// <summary>
        /// revision number attribute
        /// </summary>
        private const string XML_REVISIONNO_ATTRIBUTE = "RevisionNo";

        /// <summary>
        /// serial number 
        /// </summary>
        private const string XML_SERIALNO_ATTRIBUTE = "SerialNo";
        /// <summary>
        /// check product code
        /// </summary>
        private const string XML_CHECKPRODUCTCODE_ATTRIBUTE = "CheckProductCode";
        /// <summary>
        /// check revision number
        /// </summary>
        private const string XML_CHECKREVISIONNO_ATTRIBUTE = "CheckRevisionNo";
        /// <summary>
        /// check serial number
        /// </summary>
        private const string XML_CHECKSERIALNO_ATTRIBUTE = "CheckSerialNo";

        /// <summary>
        /// the (optional) SM class
        /// </summary>
        private const string XML_TCSMCLASS_ATTRIBUTE = "TcSmClass";

        /// <summary>
        /// config mode safeop
        /// </summary>
        private const string XML_TCCFGMODESAFEOP_ATTRIBUTE = "TcCfgModeSafeOp";

        /// <summary>
        /// use LRD/LWR
        /// </summary>
        private const string XML_USELRDLWR_ATTRIBUTE = "UseLrdLwr";

        /// <summary>
        /// module PDO group
        /// </summary>
        private const string XML_MODULEPDOGROUP_ATTRIBUTE = "ModulePdoGroup";

        /// <summary>
        /// download module list
        /// </summary>
        private const string XML_DOWNLOADMODULELIST_ATTRIBUTE = "DownloadModuleList";
        #endregion

        #region private members
        /// <summary>
        /// the document containing this slave type definition
        /// </summary>
        private EcDescription? _document;
        /// <summary>
        /// the serial number of the slave
        /// </summary>
        private int _serialNumber;

        /// <summary>
        /// the check for product code
        /// </summary>
        private string? _checkProductCode;

        /// <summary>
        /// the check for revision number
        /// </summary>
        private string? _checkRevisionNumber;

        /// <summary>
        /// the check for serial number
        /// </summary>
        private string? _checkSerialNumber;

        /// <summary>
        /// the (optional) SM class
        /// </summary>
        private string? _tcSmClass;

        /// <summary>
        /// config mode safeop
        /// </summary>
        private bool _tcCfgModeSafeOp;

        /// <summary>
        /// use LRD/WR
        /// </summary>
        private bool _useLdrLwr;

        /// <summary>
        /// set to 1..31 in order to create a separate input sync managers
        /// </summary>
        private int _modulePdoGroup;

        /// <summary>
        /// downloadModulelist
        /// </summary>
        private bool _downloadModuleList;
        #endregion

        /// <summary>
        /// Reads a Type element: identity codes come from attributes and the device name from the
        /// element text.
        /// </summary>
        internal EcSlaveType(XmlReader reader, EcDescription document)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new XmlException();

            this._document = document;

            // Read before ReadElementString, which moves the reader off the element.
            var isEmptyElement = reader.IsEmptyElement;

            // All attributes are taken first, because ReadElementString leaves the element.
            var sProductCode = reader.GetAttribute(XML_PRODUCTCODE_ATTRIBUTE);
            var sRevisionNo = reader.GetAttribute(XML_REVISIONNO_ATTRIBUTE);
            var sSerialNo = reader.GetAttribute(XML_SERIALNO_ATTRIBUTE);

            var sCheckProductCode = reader.GetAttribute(XML_CHECKPRODUCTCODE_ATTRIBUTE);
            var sCheckRevisionNumber = reader.GetAttribute(XML_CHECKREVISIONNO_ATTRIBUTE);
            var sCheckSerialNumber = reader.GetAttribute(XML_CHECKSERIALNO_ATTRIBUTE);

            var sSmClass = reader.GetAttribute(XML_TCSMCLASS_ATTRIBUTE);

            var sCfgModeSafeOp = reader.GetAttribute(XML_TCCFGMODESAFEOP_ATTRIBUTE);
            var sUseLrdLwr = reader.GetAttribute(XML_USELRDLWR_ATTRIBUTE);

            var sModulePdoGroup = reader.GetAttribute(XML_MODULEPDOGROUP_ATTRIBUTE);
            var sDownloadModuleList = reader.GetAttribute(XML_DOWNLOADMODULELIST_ATTRIBUTE);

            // Product, revision and serial codes are hex; a missing attribute leaves the code 0.
            if (sProductCode != null)
                this._productCode = XmlUtil.ReadHexIntValue(sProductCode);

            if (sRevisionNo != null)
                this.revCode = XmlUtil.ReadHexIntValue(sRevisionNo);

            if (sSerialNo != null)
                this._serialNumber = XmlUtil.ReadHexIntValue(sSerialNo);

            if (sCheckProductCode != null)
                this._checkProductCode = sCheckProductCode;
            if (sCheckRevisionNumber != null)
                this._checkRevisionNumber = sCheckRevisionNumber;
            if (sCheckSerialNumber != null)
                this._checkSerialNumber = sCheckSerialNumber;

            if (sSmClass != null)
                this._tcSmClass = sSmClass;

            // XmlConvert accepts only true, false, 1 or 0 and throws on anything else.
            if (sCfgModeSafeOp != null)
                this._tcCfgModeSafeOp = XmlConvert.ToBoolean(sCfgModeSafeOp);
            if (sUseLrdLwr != null)
                this._useLdrLwr = XmlConvert.ToBoolean(sUseLrdLwr);

            // Decimal only; the field comment gives 1..31 as its range, but the value is not
            // checked.
            if (sModulePdoGroup != null)
                this._modulePdoGroup = XmlConvert.ToInt32(sModulePdoGroup);
            if (sDownloadModuleList != null)
                this._downloadModuleList = XmlConvert.ToBoolean(sDownloadModuleList);

            // Must follow the attribute reads; afterwards the reader is past the element.
            this.deviceName = reader.ReadElementString();

            // fallback compatibility mode for some ESI :-(
            this.createProductCode();

            reader.MoveToContent();
        }

        /// <summary>
        /// When the product code is 0, the name is non-empty and the vendor ID is 2, product and
        /// revision codes are taken from the name if it converts.
        /// </summary>
        private void createProductCode()
        {
            // Check if the product code attribute is missing and the tag contains a device description
            if (this._productCode == 0 && this.deviceName != null && this.deviceName != string.Empty && this.VendorID == 0x02 && Privalix.ProductInfoConverter.TryConvert(this.deviceName, out ProductInfo pi))
            {
                // Logged only when the conversion succeeds and the codes are replaced.
                Module.Trace.TraceWarning(string.Format(CultureInfo.CurrentCulture, "EtherCAT Device '{0}' product code not specified. Generating ...!", this.deviceName));

                this._productCode = pi.ProductCode;
                this.revCode = pi.RevisionCode;
            }
        }

        /// <summary>
        /// Gets the document containing this slave type description.
        /// </summary>
        public EcDescription? Document
        {
            get { return _document; }
        }

        /// <summary>
        /// Gets the serial number of the slave type.
        /// </summary>
        public int SerialNumber
        {
            get { return _serialNumber; }
        }

        /// <summary>
        /// Gets the check for product code.
        /// </summary>
        public string? CheckProductCode
        {
            get { return _checkProductCode; }
        }

        /// <summary>
        /// Gets the check for revision number.
        /// </summary>
        public string? CheckRevisionNumber
        {
            get { return _checkRevisionNumber; }
        }

        /// <summary>
        /// Gets the check for serial number.
        /// </summary>
        public string? CheckSerialNumber
        {
            get { return _checkSerialNumber; }
        }

        /// <summary>
        /// Gets the (optional) device class CANopen, DPV1, SoE, VoE
        /// </summary>
        public string? TcSmClass
        {
            get { return _tcSmClass; }
        }

        /// <summary>
        /// Gets CfgModeSafeOp.
        /// </summary>
        public bool TcCfgModeSafeOp
        {
            get { return _tcCfgModeSafeOp; }
        }

        /// <summary>
        /// Gets UseLrdLwr.
        /// </summary>
        public bool UseLdrLwr
        {
            get { return _useLdrLwr; }
        }

        public int ModulePdoGroup
        {
            get { return _modulePdoGroup; }
        }

        public bool DownloadModuleList
        {
            get { return _downloadModuleList; }
        }

        /// <summary>
        /// Determines whether two object instances are equal.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
        public override bool Equals(object? obj)
        {
            // Equal only for the exact same runtime type with the same product, revision and
            // serial codes.
            if (obj == null)
                return false;
            if (this.GetType() != obj.GetType())
                return false;

            EcSlaveType value = (EcSlaveType)obj;

            if (this.ProductCode != value.ProductCode)
                return false;
            if (this.RevisionCode != value.RevisionCode)
                return false;
            if (this.SerialNumber != value.SerialNumber)
                return false;

            return true;
        }

        /// <summary>
        /// Two nulls are equal, and a null never equals a non-null instance.
        /// </summary>
        public static bool operator ==(EcSlaveType? o1, EcSlaveType? o2)
        {
            if (Object.Equals(o1, null))
            {
                if (Object.Equals(o2, null))
                {
                    return true;
                }
                return false;
            }

            return o1.Equals(o2);
        }

        public static bool operator !=(EcSlaveType? o1, EcSlaveType? o2)
        {
            return !(o1 == o2);
        }

        /// <summary>
        /// Returns the hashcode for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // Combines the base hash with the serial number; for example base 7 and serial 3 give
            // 91*(91*10+7)+3 = 83450.
            int hash = 10;
            hash = 91 * hash + base.GetHashCode();
            hash = 91 * hash + this.SerialNumber;

            return hash;
        }

        /// <summary>
        /// Type identity without the serial number.
        /// </summary>
        internal ProductInfo TypeIdentity
        {
            get
            {
                return new ProductInfo(this.ProductCode, this.RevisionCode, this.VendorID);
            }
        }

        internal ProductIdentity Identity
        {
            get
            {
                return new ProductIdentity(this.ProductCode, this.RevisionCode, this.SerialNumber, this.VendorID);
            }
        }

        /// <summary>
        /// Gets the vendor ID of this device
        /// </summary>
        public int VendorID
        {
            // Yields 0 when there is no document or vendor, which also stops product codes being
            // derived from the name.
            get
            {
                if (this._document != null && this._document.Vendor != null)
                    return this._document.Vendor.ID;

                return 0;
            }
        }

        /// <summary>
        /// Gets the full EtherCAT device description based on the product/revision code.
        /// </summary>
        public string FullProductName
        {
            // Recomputed on each access from the current codes and vendor ID.
            get
            {
                return Privalix.ProductInfoConverter.Convert(this.ProductCode, this.RevisionCode, this.VendorID);
            }
        }
    }
}
