using System.Management;
using CommonLib;
using System.Runtime.CompilerServices;
namespace SystemManagement
{
    /// <summary>
    /// Holds no state and has no members beyond the empty constructor.
    /// </summary>
    class TaskManagerInfo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TaskManagerInfo()
        {
        }

    }

    /// <summary>
    /// Plain holder of one process's figures, all kept as strings.
    /// </summary>
    class processInfo
    {
        public string name;
        public string idProcess;
        public string threadCount;
        public string elapsedTime;
        public string perCpu;
        public string perUser;
        public string perPriv;
        public string virPeak;
        public string virt;
        public string pageFaults;
        public string worksetPeak;
        public string pagefilePeak;
        public string pageFile;
        public string privat;
        public string priority;
        public string poolPaged;
        public string poolNonPaged;		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public processInfo()
        {
            // Every field starts as an empty string, so a field that is never filled reads as
            // empty rather than null.
            name = string.Empty;
            idProcess = string.Empty;
            threadCount = string.Empty;
            elapsedTime = string.Empty;
            perCpu = string.Empty;
            perUser = string.Empty;
            perPriv = string.Empty;
            virPeak = string.Empty;
            virt = string.Empty;
            pageFaults = string.Empty;
            worksetPeak = string.Empty;
            pagefilePeak = string.Empty;
            pageFile = string.Empty;
            privat = string.Empty;
            priority = string.Empty;
            poolPaged = string.Empty;
            poolNonPaged = string.Empty;
        }
    }
}
