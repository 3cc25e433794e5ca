/*
 * Enumerations of options a device description can state, such as execution unit, parameter
 * backup, error handling, station alias, port type, slot view and how modules are identified.
 */
namespace EtherCAT.Description
{
    public enum ExecutionUnitType
    {
        NONE,
        PRIMARY,
        SECONDARY,
    }
    public enum BackupParameterSupport
    {
        NO_SUPPORT,
        AUTOMATIC_STORAGE,
        MANUAL_STORAGE
    }

    public enum ErrorHandlingSupport
    {
        PDOSTATE_SUPPORTED,
        STATECHANGE_SUPPORTED,
        VENDORSTATE_SUPPORTED
    }

    public enum StationAliasSupport
    {
        NO_SUPPORT,
        REGISTER_SUPPORT,
        PROCESSDATA_SUPPORT
    }

    public enum PortType
    {
        MII,
        EBUS,
        NONE,
    }

    public enum SlotViewType
    {
        SLOTGROUP,
        SLOT,
        PDO
    }

    public enum IdentifyModuleBy
    {
        ModuleIdent,
        IdentityObject
    }
}
