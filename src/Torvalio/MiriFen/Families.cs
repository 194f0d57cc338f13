/*
 * Declares one family, DefaultFamily, whose members are the same four model strings declared in
 * Models.
 */
namespace Torvalio.MiriFen
{
	[MindWorks.Nimbus.InstrumentFamilies]
	static class Families
	{
		internal const string DefaultFamily = "DefaultFamily";
		internal static readonly string[] DefaultFamilyMembers = { "SFL 120-60-300", "SFL 500-12-300", "SFL 120-180-1K", "SFL 500-36-1K" };
	}
}
