/*
 * Enumerations of object flag values: transitions, SDO access mode, PDO mapping, category and
 * safety mapping.
 */
namespace EtherCAT.Description
{
    public enum ObjectFlagsTransition
    {
        IP, PS, SO
    }

    public enum ObjectFlagsSDOAccess
    {
        CompleteAccess,
        SubIndexAccess
    }

    public enum ObjectFlagsPDOMapping
    {
        T, R, TR, RT, t, r, tr, rt
    }
    
    public enum ObjectFlagsCategory
    {
        m, // mandatory
        o, // optional
        c // conditional
    }

    public enum ObjectFlagsSafetyMapping
    {
        si, SI, so, SO, sio, SIO, sp, SP
    };

}
