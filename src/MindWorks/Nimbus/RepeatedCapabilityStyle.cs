/*
 * An internal two-value enum; Parameter is zero, so it is the default.
 */
namespace MindWorks.Nimbus
{
	enum RepeatedCapabilityStyle
	{
		Parameter = 0,
		Selector = 1,
	}
}
