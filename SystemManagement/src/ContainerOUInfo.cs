using System.Management;
using CommonLib;
using System.Runtime.CompilerServices;
namespace SystemManagement
{
    /// <summary>
    /// Holds no state and has no members beyond the empty constructor.
    /// </summary>
    class ContainerOUInfo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContainerOUInfo()
        {
        }
    }
}
