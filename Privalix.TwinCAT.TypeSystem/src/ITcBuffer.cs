/*
 * Wraps a block of bytes that is read or replaced whole through Data, or in part through GetDataAt
 * and SetDataAt. Those two methods take offset and size in bits, while ByteSize and Resize count
 * bytes. Resize also takes a CopyData flag.
 */
using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    [Guid("8e5712dc-450d-2355-3f54-20ec986f9ae6")]
    public interface ITcBuffer : IDynamicCastable, IDisposable
    {
        byte[] Data {get; set;}
        long ByteSize { get; }
        TcValueAccessMode AccessMode { get; }
        ITcNvpCollection AddressInfos { get; }

        byte[] GetDataAt(long BitOffSet, long BitSize);
        void SetDataAt(long BitOffSet, long BitSize, byte[] pData);
        void Resize(long NewByteSize, bool CopyData);
    }
}
