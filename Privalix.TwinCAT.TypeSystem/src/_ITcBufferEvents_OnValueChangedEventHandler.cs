/*
 * Handler signature for OnValueChanged: one ITcBuffer argument and no return value.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	public delegate void _ITcBufferEvents_OnValueChangedEventHandler(ITcBuffer sender);
}
