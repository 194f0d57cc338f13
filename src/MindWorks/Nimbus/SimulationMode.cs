/*
 * An internal three-value enum whose zero default is Manual.
 */
namespace MindWorks.Nimbus
{
	enum SimulationMode
	{
		Manual = 0,
		ConstantValue = 1,
		LastValue = 2,
	}
}
