/*
 * Makes sure the scheduler directory exists, then hands control to the service control manager,
 * which runs NetworkManagerService as this process's only service.
 */
using System.IO;
using System.ServiceProcess;
using GeneralLib.SchedulerUtil;

namespace SELNELIAService;

internal static class Program
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static void Main()
	{
		if (!Directory.Exists(ScheduleUtil.GetSchedulerDir))
		{
			Directory.CreateDirectory(ScheduleUtil.GetSchedulerDir);
		}
		ServiceBase.Run(new ServiceBase[1]
		{
			new NetworkManagerService()
		});
	}
}
