/*
 * A contract for a node in a Parent-linked chain that resolves full names to physical names and
 * counts its ancestors.
 */
namespace MindWorks.Nimbus
{
	interface IRepCapManager
	{
		PhysicalName LookupPhysicalName( string fullName);
		IRepCapManager Parent { get; }
		string RepCapName { get; }
		int GetNumberOfAncestors();
		int PhysicalNameCount { get; }
		bool UseQualifiedPhysicalNames { get; }
	}
}
