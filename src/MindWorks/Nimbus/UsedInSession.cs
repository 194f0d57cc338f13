/*
 * An internal two-value enum; Optional is zero, so it is the default.
 */
namespace MindWorks.Nimbus
{
	enum UsedInSession
	{
		Optional = 0,
		Required = 1,
	}
}
