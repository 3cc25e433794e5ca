/*
 * Enumerates a TcModuleInfoCollection by index. It reads the collection's Size once at
 * construction and calls the indexer on every Current access, while MoveNext only advances the
 * counter and compares it with that stored size.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcModuleInfoCollectionEnum : IEnumerator<ITcModuleInfo>
    {

        private Int32 Size_;
        private TcModuleInfoCollection Wrapped_;
        /// <summary>
        /// Starting at -1 makes the first MoveNext land on index 0, and Reset returns the counter
        /// to this value.
        /// </summary>
        private Int32 Index_ = -1;

        public TcModuleInfoCollectionEnum(TcModuleInfoCollection x)
        {
            if (x == null)
            {
                throw new System.ArgumentException("Collection is invalid.");
            }

            Wrapped_ = x;
            Size_ = Wrapped_.Size;

        }

        object IEnumerator.Current
        {
            get
            {
                return Wrapped_[Index_];
            }

        }

        public ITcModuleInfo Current
        {
            get
            {
                return Wrapped_[Index_];
            }
        }

        public bool MoveNext()
        {
            Index_ += 1;
            return Index_ < Size_;
        }

        public void Reset()
        {
            Index_ = -1;
        }

        public void Dispose()
        {
        }
    }

}
