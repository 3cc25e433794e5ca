/*
 * Declares the single OnValueChanged event, whose handlers receive an ITcBuffer sender.
 */
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
	[Guid("c271577f-43a2-fee5-6b45-ade3364bd3f1")]
	public interface _ITcBufferEvents
	{
		// Events
		event _ITcBufferEvents_OnValueChangedEventHandler OnValueChanged;
	}
}
