/*
 * Model-name string constants; the four SFL strings match the family members, and the class
 * attribute takes SFL_120_60_300 as its argument.
 */
namespace Torvalio.MiriFen
{
	[MindWorks.Nimbus.InstrumentModels(SFL_120_60_300)]
	static class Models
	{
		internal const string Any = "";
		internal const string SFL_120_60_300 = "SFL 120-60-300";
		internal const string SFL_500_12_300 = "SFL 500-12-300";
		internal const string SFL_120_180_1K = "SFL 120-180-1K";
		internal const string SFL_500_36_1K = "SFL 500-36-1K";
	}
}
