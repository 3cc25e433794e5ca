/*
 * Defines an error exception that takes no arguments and always carries one fixed resource
 * message.
 */
using EtherCAT.Description.Properties;
using TwinCAT.Core;

namespace EtherCAT.Description
{
	public sealed class DescriptionsNotLoadedException : TcErrorException
	{
		public DescriptionsNotLoadedException()
			: base(Resources.DescriptionsNotLoadedException_Message) {}
	}
}
