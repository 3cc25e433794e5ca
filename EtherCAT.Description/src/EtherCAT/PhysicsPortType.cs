using EtherCAT.Description;
using TwinCAT.Core;

namespace EtherCAT
{
    /// <summary>
    /// None marks a port with no physics given. The other members are used as the letters stand.
    /// </summary>
    public enum PhysicsPortType
    {
        None,   // no physic was indicated
        Y,
        F,
        B,
        K
    }
}
