/*
 * Lets a caller view an object as some type T, either through As or through Is, which returns a
 * bool and hands back the value in result.
 */
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    public interface IDynamicCastable
    {
        T As<T>();
        bool Is<T>(out T result);
    }
}
