/*
 * A flags enum of five capability bits. AllExceptInterchangeCheck (0x1D) is every bit except 0x02,
 * and All (0x1F) is all five.
 */
namespace MindWorks.Nimbus
{
	[System.Flags]
	enum Capabilities
	{
		None = 0,
		IdQuery = 0x00000001,
		InterchangeCheck = 0x00000002,
		Reset = 0x00000004,
		RevisionQuery = 0x00000008,
		SelfTest = 0x00000010,
		AllExceptInterchangeCheck = 0x0000001D,
		All = 0x0000001F,
	}
}
