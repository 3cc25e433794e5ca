/*
 * Walks a TcLicenceCollectionImpl by position: the size is read once when the enumerator is built,
 * MoveNext advances an index from -1, and Current re-reads the wrapped collection at that index on
 * every access.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
#pragma warning disable 1591

    internal class TcLicenceCollectionImplEnum : IEnumerator<ITcLicence>
    {
        private int Size_;
        private TcLicenceCollectionImpl Wrapped_;
        /// <summary>
        /// Starts before the first item; Reset puts it back here.
        /// </summary>
        private int Index_ = -1;
        public TcLicenceCollectionImplEnum (TcLicenceCollectionImpl x)
        {
            if(x == null)
            {
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }

        object IEnumerator.Current
        {
            get {
                return Wrapped_[Index_];
            }
        }

        public ITcLicence Current
        {
            get {
                return Wrapped_[Index_];
            }
        }

        public bool MoveNext()
        {
            Index_ ++;
            // With Size_ 2, calls return true (index 0), true (index 1), then false (index 2).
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
#pragma warning restore 1591
}
