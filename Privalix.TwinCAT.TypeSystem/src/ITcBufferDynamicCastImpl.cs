/*
 * Supplies ITcBuffer's members to native objects reached through dynamic interface casting: every
 * member casts the object to HandleOwner, asks GetQueryInterface for the native ITcBuffer and
 * forwards the call with its arguments unchanged. Nothing is cached, so each access queries again,
 * even a get followed by a set of Data.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


#pragma warning disable 1591

namespace Privalix.TwinCAT.TypeSystem
{

    [DynamicInterfaceCastableImplementation]
    internal interface ITcBufferDynamicCastImpl : ITcBuffer, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// Casting this to HandleOwner fails unless the object behind the cast derives from that
        /// class.
        /// </summary>
        byte[] ITcBuffer.Data
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcBuffer>().Data;
            set => ((HandleOwner)this).GetQueryInterface<ITcBuffer>().Data = value;
        }

        TcValueAccessMode ITcBuffer.AccessMode => ((HandleOwner) this).GetQueryInterface<ITcBuffer>().AccessMode;

        ITcNvpCollection ITcBuffer.AddressInfos => ((HandleOwner) this).GetQueryInterface<ITcBuffer>().AddressInfos;

        long ITcBuffer.ByteSize => ((HandleOwner) this).GetQueryInterface<ITcBuffer>().ByteSize;

        byte[] ITcBuffer.GetDataAt(long BitOffSet, long BitSize)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcBuffer>().GetDataAt(BitOffSet, BitSize);
        }

        void ITcBuffer.SetDataAt(long BitOffSet, long BitSize, byte[] pData)
        {
            ((HandleOwner) this).GetQueryInterface<ITcBuffer>().SetDataAt(BitOffSet, BitSize, pData);
        }

        void ITcBuffer.Resize(long NewByteSize, bool CopyData)
        {
            ((HandleOwner) this).GetQueryInterface<ITcBuffer>().Resize(NewByteSize, CopyData);
        }
    }
}
