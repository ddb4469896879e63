using System.Management;
using CommonLib;
using System.Runtime.CompilerServices;
namespace SystemManagement
{
    /// <summary>
    /// Keeps the connection it is given; it has no other members.
    /// </summary>
    public class HardwareUtil
    {
        MachineConnection connection;

        // instance initialization
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HardwareUtil(MachineConnection conn)
        {
            connection = conn;
        }
    }
}
