namespace Privalix.TwinCAT.TypeSystem
{
    public partial class HandleOwner
    {
        /// <summary>
        /// This object when its class implements T, else the native object's T through
        /// QueryInterface; null (default) when it has none.
        /// </summary>
        public T As<T>()
        {
            if (typeof(T).IsAssignableFrom(GetType()))
                return (T)(object)this;
            return GetQueryInterface<T>();
        }
    }
}
