using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    /// Class implements iterator
    public class TcRelationCollectionEnum : IEnumerator<ITcRelation>
    {
        /// <summary>
        /// Starts before the first element, so Current is only valid after MoveNext has returned
        /// true once.
        /// </summary>
        private int                   Index_ = -1;
        private int                   Size_;
        private TcRelationCollection Wrapped_;

        /// Constructor
        public TcRelationCollectionEnum(TcRelationCollection x)
        {
            if (x == null)
            {
                throw (new ArgumentException("Collection is invalid."));
            }

            Wrapped_ = x;
            // Size is read once here; later changes to the collection are not seen by this
            // enumerator.
            Size_    = Wrapped_.Size;
        }
        // IEnumerator
        object IEnumerator.Current => Wrapped_[Index_];
        /// The actual value
        public ITcRelation Current => Wrapped_[Index_];

        /// <summary>
        /// Move iterator one step forward.
        /// </summary>
        /// <returns>
        /// true     : success.
        ///  false    : no more items.
        /// </returns>
        public bool MoveNext()
        {
            Index_++;
            // Index_ keeps growing on each call after the end; Reset puts it back to -1.
            return Index_ < Size_;
        }
        /// Reset iterator
        public void Reset()
        {
            Index_ = -1;
        }
        // IDisposable
        /// Dispose iterator
        public void Dispose() { }
    }
}
