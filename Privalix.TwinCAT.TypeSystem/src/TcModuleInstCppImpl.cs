/*
 * Module-instance wrapper that adds ITcModuleInstCpp and passes its handle to the base.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	internal class TcModuleInstCppImpl : TcModuleInstImpl, ITcModuleInstCpp
	{
		internal TcModuleInstCppImpl(System.IntPtr h) 
			: base(h)
		{} 

	}
}	
