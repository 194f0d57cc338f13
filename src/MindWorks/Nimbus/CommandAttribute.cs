/*
 * Marks a field with a command string, which the Command property returns.
 */
namespace MindWorks.Nimbus
{
	[System.AttributeUsage( System.AttributeTargets.Field)]
	sealed class CommandAttribute : System.Attribute
	{
		public CommandAttribute( string command) => Command = command;

		public string Command { get; }
	}
}
