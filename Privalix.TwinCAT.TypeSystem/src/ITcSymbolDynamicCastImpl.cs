/*
 * Exposes ITcSymbol on a dynamically cast object by relaying each member to the ITcSymbol that
 * GetQueryInterface returns on its HandleOwner. Some members return related symbols, some report
 * bit layout, and a group keyed by an int id reads values and handles typed buffers. Nothing is
 * cached, so every property read resolves the target again, and reading many properties in a loop
 * repeats that lookup each time.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


#pragma warning disable 1591

namespace Privalix.TwinCAT.TypeSystem
{

    [DynamicInterfaceCastableImplementation]
    internal interface ITcSymbolDynamicCastImpl : ITcSymbol, IDynamicCastable, IDisposable
    {
        bool ITcSymbol.IsX64 => ((HandleOwner)this).GetQueryInterface<ITcSymbol>().IsX64;

        /// <summary>
        /// The related symbols come straight from the target, so whether they are themselves
        /// dynamically cast wrappers depends on what it returns.
        /// </summary>
        ITcSymbol ITcSymbol.ParentSymbol => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().ParentSymbol;

        ITcSymbol ITcSymbol.RootSymbol => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().RootSymbol;

        string ITcSymbol.Name => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().Name;

        string ITcSymbol.TypeName => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().TypeName;

        TcTarget ITcSymbol.Target => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().Target;

        TcTypeCategory ITcSymbol.Category => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().Category;

        ITcPropertyCollection ITcSymbol.Properties => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().Properties;

        ITcNvpCollection ITcSymbol.AddressInfos => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().AddressInfos;

        /// <summary>
        /// BitSize and BitOffset are long values, so values beyond int range pass through this
        /// layer without truncation.
        /// </summary>
        long ITcSymbol.BitSize => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().BitSize;

        long ITcSymbol.BitOffset => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().BitOffset;

        ITcType ITcSymbol.Type => ((HandleOwner)this).GetQueryInterface<ITcSymbol>().Type;

        /// <summary>
        /// NumSubSymbols and SubSymbols are separate target calls, so the count and the collection
        /// are read at different moments.
        /// </summary>
        int ITcSymbol.NumSubSymbols => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().NumSubSymbols;

        ITcSymbolCollection ITcSymbol.SubSymbols => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().SubSymbols;

        /// <summary>
        /// Sub-symbols can be looked up by name or by ITcIndex. A miss is whatever the target
        /// returns or throws, because no check is made here.
        /// </summary>
        ITcSymbol ITcSymbol.LookupSubSymbolByName(string Name)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().LookupSubSymbolByName(Name);
        }

        ITcSymbol ITcSymbol.LookupSubSymbolByIndex(ITcIndex pIdx)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().LookupSubSymbolByIndex(pIdx);
        }

        /// <summary>
        /// The int Id selects the value slot. GetValue, the value-set methods, GetValueCount and
        /// the buffer methods all pass it through without range checks.
        /// </summary>
        ITcValue ITcSymbol.GetValue(int Id)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().GetValue(Id);
        }

        ITcValueSet ITcSymbol.GetValueSet(int Id)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().GetValueSet(Id);
        }

        ITcValueSet ITcSymbol.Get1dValueSet(int Id)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().Get1dValueSet(Id);
        }

        /// <summary>
        /// GetNdValueSet adds an ITcIndexRange argument, which goes to the target as given, while
        /// Get1dValueSet takes only the id.
        /// </summary>
        ITcValueSet ITcSymbol.GetNdValueSet(int Id, ITcIndexRange pBounds)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().GetNdValueSet(Id, pBounds);
        }

        void ITcSymbol.CopyValues(int SrcId, int DstId)
        {
            ((HandleOwner) this).GetQueryInterface<ITcSymbol>().CopyValues(SrcId, DstId);
        }

        long ITcSymbol.GetValueCount(int Id)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().GetValueCount(Id);
        }

        /// <summary>
        /// The four buffer members each take an id and go to the target one call at a time. Any
        /// rule about attaching before detaching is enforced there, not here.
        /// </summary>
        void ITcSymbol.AttachBuffer(int Id, ITcTypedBuffer pBuffer)
        {
            ((HandleOwner) this).GetQueryInterface<ITcSymbol>().AttachBuffer(Id, pBuffer);
        }

        ITcTypedBuffer ITcSymbol.DetachBuffer(int Id)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().DetachBuffer(Id);
        }

        bool ITcSymbol.HasBuffer(int Id)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().HasBuffer(Id);
        }

        /// <summary>
        /// Clone passes the TcTarget argument through and returns the ITcSymbol the target creates.
        /// This wrapper does nothing beyond forwarding.
        /// </summary>
        ITcSymbol ITcSymbol.Clone(TcTarget target)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().Clone(target);
        }

        ITcTypedBuffer ITcSymbol.GetBuffer(int Id)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().GetBuffer(Id);
        }

        /// <summary>
        /// IsRoot, IsVirtual, DisplayName, Comment and ShortName are read-only relays like the
        /// members above. DisplayName and Comment come back as ITcLangTxt objects rather than
        /// strings.
        /// </summary>
        bool ITcSymbol.IsRoot => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().IsRoot;

        bool ITcSymbol.IsVirtual => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().IsVirtual;

        ITcLangTxt ITcSymbol.DisplayName => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().DisplayName;

        ITcLangTxt ITcSymbol.Comment => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().Comment;

        string ITcSymbol.ShortName => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().ShortName;
    }
}
