/*
 * Lets separately loaded assemblies swap their handle and implementation-lookup delegates through
 * reflection. Announce looks in the target assembly for a type named DependentLibraryConnect and
 * calls its non-public static RegisterHandlers. RegisterHandlers stores the delegates for each
 * assembly, announces this assembly back to the sender, and forwards the newcomer's delegates to
 * every assembly already known.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Privalix.TwinCAT.TypeSystem
{
    internal struct ImplementationDelegate
    {
        /// <summary>
        /// Supplied by AnnounceThis, it returns the native handle of a HandleOwner, or IntPtr.Zero
        /// for any other object.
        /// </summary>
        internal Func<object, IntPtr> GetHandle;
        internal Func<Type, Type> ImplType;
        internal Func<Type, Type> DynImplType;

        internal ImplementationDelegate(Func<object, IntPtr> getHandle, Func<Type, Type> implType, Func<Type, Type> dynImplType)
        {
            GetHandle = getHandle;
            ImplType = implType;
            DynImplType = dynImplType;
        }
    }

    internal class DependentLibraryConnect
    {
        internal static Dictionary<Assembly, ImplementationDelegate> ImplDelegates = new Dictionary<Assembly, ImplementationDelegate>();
        /// <summary>
        /// Starts at 1, so the first registration calls TcTypeSystemLib_RegisterHandleManager.
        /// Later calls happen only while the returned value stays above zero.
        /// </summary>
        internal static int Handle = 1;

        internal static void Announce(params Type[] list)
        {
            foreach (var elem in list)
            {
                AnnounceThis(elem.Assembly);
            }
        }

        internal static void Announce(Assembly dst, Assembly a, Func<object, IntPtr> getHandle, Func<Type,Type> implType, Func<Type, Type> dynImplType)
        {
            // The type is matched by simple name only. If the target lacks the type or the method,
            // nothing happens.
            var connectType = dst.GetTypes().FirstOrDefault(x => x.Name == "DependentLibraryConnect");
            if (connectType != default(Type))
            {
                var mi = connectType.GetMethod("RegisterHandlers", BindingFlags.NonPublic | BindingFlags.Static);
                if (mi != null)
                    mi.Invoke(null, new object[] { a, getHandle, implType, dynImplType });
            }
        }

        internal static void AnnounceThis(Assembly dst)
        {
            Announce(dst, Assembly.GetExecutingAssembly(),
                o => o is HandleOwner owner ? owner.GetHandle() : IntPtr.Zero, ImplementationFactory.GetImplementationType, ImplementationFactory.GetDynamicInterfaceCastableImplementation);
        }

        internal static void RegisterHandlers(Assembly a, Func<object, IntPtr> getHandle, Func<Type,Type> implType, Func<Type, Type> dynImplType)
        {
            // Calls from this same assembly, and repeat calls for an assembly already stored, are
            // ignored. This keeps the two-way announcements from looping.
            if (a != Assembly.GetExecutingAssembly() && !ImplDelegates.ContainsKey(a))
            {
                ImplDelegates[a] = new ImplementationDelegate(getHandle, implType, dynImplType);
                if (Handle > 0)
                    Handle = Native.TcTypeSystemLib_RegisterHandleManager(null);

                AnnounceThis(a);

                // The keys are copied to a list so that nested registrations set off by Announce
                // cannot change the collection being enumerated. The new assembly a is among these
                // keys.
                foreach (Assembly k in ImplDelegates.Keys.ToList())
                    Announce(k, a, getHandle, implType, dynImplType);
            }
        }
    }
}
