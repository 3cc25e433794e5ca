// Namespaces that some files import; nothing of them is used.
namespace Privalix.TwinCAT.TypeSystem.Foundation { }
namespace Privalix.TwinCAT.TypeSystem.Base { }
