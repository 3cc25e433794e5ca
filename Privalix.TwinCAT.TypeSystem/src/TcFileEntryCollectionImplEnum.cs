/*
 * Walks a TcFileEntryCollectionImpl by index. The element count is read once at construction, and
 * each element is fetched through the collection's indexer on every Current read; the enumerator
 * owns no handle of its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices.ComTypes;

namespace Privalix.TwinCAT.TypeSystem
{
    #region class TcFileEntryCollectionImplEnum
    internal class TcFileEntryCollectionImplEnum: IEnumerator<ITcFileEntry>  {
        int Size_;
        TcFileEntryCollectionImpl Wrapped_;
        int Index_ = -1;
        public TcFileEntryCollectionImplEnum(TcFileEntryCollectionImpl x) {
            if (x == null)
            {
                throw new ArgumentException("Collection is invalid.");
		    }
            Wrapped_ = x;
            // Fixed count: with Size_ 2, MoveNext returns true at indexes 0 and 1 and false at 2.
            Size_ = Wrapped_.Size;
        }
        object IEnumerator.Current { get { return Wrapped_[Index_]; } }
        public ITcFileEntry Current { get { return Wrapped_[Index_]; } }
        public bool MoveNext()
        {
            ++Index_;
            return (Index_ < Size_);
        }
        public void Reset()
        {
            Index_ = -1;
        }
        public void Dispose()
        {
        }
    }
    #endregion
}
