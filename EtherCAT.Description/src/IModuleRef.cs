namespace EtherCAT.Description
{
	/// <summary>
	/// A slot's reference to the modules it accepts, by ident (ModuleIdent) or by class (ModuleClass).
	/// </summary>
	public interface IModuleRef
	{
	}
}
