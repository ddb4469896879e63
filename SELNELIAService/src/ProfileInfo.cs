/*
 * Plain data holder with four public string fields and no logic of its own.
 */
namespace SELNELIAService;

public class ProfileInfo
{
	public string MyDomain;

	public string MyScope;

	public string ConnectedDC;

	public string MyObjectGuid;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ProfileInfo()
	{
	}
}
