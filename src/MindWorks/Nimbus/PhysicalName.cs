namespace MindWorks.Nimbus
{
	/// <summary>
	/// A physical repeated-capability name. This driver has no repeated capabilities, so nothing creates one.
	/// </summary>
	sealed class PhysicalName
	{
	}
}
