/*
 * Enumerations naming EEPROM category codes, stored as ushort values, and the kinds of data a
 * category may hold.
 */
using System;

namespace EtherCAT.Description
{
    public enum EepromCatNo : ushort
    {
        NoInfo = 0x0000,
        StringRepository = 0x0010,
        DataTypes = 0x0020,
        GeneralInfo = 0x0030,
        FMMUs = 0x0040,
        SyncManConfig = 0x0041,
        TxPdoDescription = 0x0050,
        RxPdoDescription = 0x0051,
        DcOpModes = 0x0060,
        Timeouts = 0x0070,
        ObjectDictionary = 0x0080
    }

    public enum EepromCategoryType
    {
        Data, String, UINT, UDINT

    }

}
