/*
 * Declares a symbol: a name and short name, a Type, a target, a bit size and offset, a parent, a
 * root and sub symbols, and access to values through typed buffers. Every value and buffer member
 * takes an int Id, which is the only key these members share. Callers therefore pass the same Id
 * to AttachBuffer, HasBuffer, GetBuffer, the value getters and DetachBuffer when they mean the
 * same slot.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("364e5ffc-63aa-5173-ed75-99ef22b861af")]
    public interface ITcSymbol : IDynamicCastable, IDisposable
    {

        bool IsX64 { get; }

        TcTarget Target { get; }

        TcTypeCategory Category { get; }

        string TypeName { get; }

        string Name { get; }

        string ShortName { get; }

        ITcLangTxt DisplayName { get; }

        ITcLangTxt Comment { get; }

        ITcType Type { get; }

        long BitSize { get; }

        long BitOffset { get; }

        ITcPropertyCollection Properties { get; }

        ITcNvpCollection AddressInfos { get; }

        /// <summary>
        /// This is an int, the same type as the Size of the ITcSymbolCollection returned by
        /// SubSymbols.
        /// </summary>
        int NumSubSymbols { get; }

        ITcSymbolCollection SubSymbols { get; }

        ITcSymbol ParentSymbol { get; }

        ITcSymbol RootSymbol { get; }

        ITcSymbol LookupSubSymbolByName(string Name);

        ITcSymbol LookupSubSymbolByIndex(ITcIndex pIdx);

        ITcValue GetValue(int Id);

        ITcValueSet GetValueSet(int Id);

        ITcValueSet Get1dValueSet(int Id);

        /// <summary>
        /// Get1dValueSet takes only the Id, while this method also takes an ITcIndexRange for the
        /// bounds.
        /// </summary>
        ITcValueSet GetNdValueSet(int Id, ITcIndexRange pBounds);

        void CopyValues(int SrcId, int DstId);

        long GetValueCount(int Id);

        void AttachBuffer(int Id, ITcTypedBuffer pBuffer);

        ITcTypedBuffer DetachBuffer(int Id);

        bool HasBuffer(int Id);

        /// <summary>
        /// The target has no default here, unlike the TC_TARGET_32 defaults on most target
        /// parameters in this namespace.
        /// </summary>
        ITcSymbol Clone(TcTarget target);

        ITcTypedBuffer GetBuffer(int Id);

        bool IsRoot { get; }

        bool IsVirtual { get; }
    }
}
