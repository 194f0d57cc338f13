namespace MindWorks.Nimbus
{
	/// <summary>
	/// Marks an accessor or method whose body follows the generated lock, disposal and simulation pattern.
	/// </summary>
	[System.AttributeUsage( System.AttributeTargets.Method)]
	sealed class NimbusCompilerModifiedAttribute : System.Attribute
	{
	}
}
