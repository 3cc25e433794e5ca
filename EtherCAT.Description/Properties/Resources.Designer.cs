using System.Resources;

namespace EtherCAT.Description.Properties
{
	/// <summary>
	/// Strongly typed access to the strings of Resources.resx.
	/// </summary>
	internal static class Resources
	{
		private static readonly ResourceManager resourceManager =
			new ResourceManager("EtherCAT.Description.Properties.Resources", typeof(Resources).Assembly);

		internal static string DescriptionsNotLoadedException_Message
			=> resourceManager.GetString("DescriptionsNotLoadedException_Message");

		internal static string EcDescription_Load_Error
			=> resourceManager.GetString("EcDescription_Load_Error");

		internal static string EcDescriptionsService_Load_Status
			=> resourceManager.GetString("EcDescriptionsService_Load_Status");
	}
}
