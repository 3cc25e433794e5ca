using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Callbacks another assembly registers so this one can obtain native handles and
    /// implementation types for that assembly's objects.
    /// </summary>
    internal struct ImplementationDelegate
    {
        internal Func<object, IntPtr> GetHandle;
        internal Func<Type, Type> ImplType;
        internal Func<Type, Type> DynImplType;

        internal ImplementationDelegate(Func<object, IntPtr> f, Func<Type, Type> f1, Func<Type, Type> f2)
        {
            GetHandle = f;
            ImplType = f1;
            DynImplType = f2;
        }
    }

    internal class DependentLibraryConnect
    {
        /// <summary>
        /// Keyed by assembly; each assembly is stored once, and this assembly never registers
        /// itself.
        /// </summary>
        internal static Dictionary<Assembly, ImplementationDelegate> ImplDelegates = new Dictionary<Assembly, ImplementationDelegate>();
        internal static int Handle = 1;

        internal static void Announce(params Type[] list)
        {
            foreach (var elem in list)
            {
                AnnounceThis(elem.Assembly);
            }
        }

        /// <summary>
        /// Found by reflection because the target assembly has its own DependentLibraryConnect;
        /// without that type or a non-public static RegisterHandlers nothing happens.
        /// </summary>
        internal static void Announce(Assembly dst, Assembly a, Func<object, IntPtr> f, Func<Type,Type> f1, Func<Type, Type> f2)
        {
            var delType = dst.GetTypes().FirstOrDefault(x => x.Name == "DependentLibraryConnect");
            if (delType != default(Type))
            {
                var mi = delType.GetMethod("RegisterHandlers", BindingFlags.NonPublic | BindingFlags.Static);
                if (mi != null)
                    mi.Invoke(null, new object[] { a, f, f1, f2 });
            }
        }

        internal static void AnnounceThis(Assembly dst)
        {
            Func<Type, Type> f2 = null;
            f2 = ImplementationFactory.GetDynamicInterfaceCastableImplementation;
            Announce(dst, Assembly.GetExecutingAssembly(),
                o => o is HandleOwner owner ? owner.GetHandle() : IntPtr.Zero, ImplementationFactory.GetImplementationType, f2);
        }

        /// <summary>
        /// The ContainsKey check ends the mutual announcements: A registers B and announces back, B
        /// registers A and announces again, and A then finds B already present.
        /// </summary>
        internal static void RegisterHandlers(Assembly a, Func<object, IntPtr> f, Func<Type,Type> f1, Func<Type, Type> f2)
        {
            if (a != Assembly.GetExecutingAssembly() && !ImplDelegates.ContainsKey(a))
            {
                ImplDelegates[a] = new ImplementationDelegate(f, f1, f2);
                if (Handle > 0)
                    Handle = Native.TcTypeSystemLib_RegisterHandleManager(null);

                AnnounceThis(a);

                // Tells every assembly already known about the new one, so all registered
                // assemblies end up knowing each other.
                foreach (Assembly k in ImplDelegates.Keys.ToList())
                    Announce(k, a, f, f1, f2);
            }
        }
    }
}
