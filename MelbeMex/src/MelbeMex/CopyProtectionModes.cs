namespace MelbeMex
{
	/// <summary>
	/// How a licence check tells of a demo module's remaining days: Hidden never does
	/// (CopyProtection.IsRegistered with no days of warning).
	/// </summary>
	public enum CopyProtectionModes
	{
		Hidden = 0
	}
}
