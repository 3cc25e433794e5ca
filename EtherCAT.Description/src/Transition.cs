/*
 * Enumerates transitions by their two-letter codes.
 */
namespace EtherCAT.Description
{
    public enum Transition
    {
        PS,
        SO,
        SP,
        OP,
        OS,
        IP,
        PI,
        SI,
        OI,
        IB,
        BI,
        II,
        PP,
        SS,
    };

}
