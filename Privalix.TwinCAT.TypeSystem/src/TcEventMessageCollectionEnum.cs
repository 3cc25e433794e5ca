/*
 * Enumerates a TcEventMessageCollection by index, reading its Size once at construction and
 * fetching each ITcEventMessage through the collection's indexer on every access to Current.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem;

public class TcEventMessageCollectionEnum : IEnumerator<ITcEventMessage>
{
    /* Constructor */

    public TcEventMessageCollectionEnum(TcEventMessageCollection x)
    {
        if (x == null)
            throw new ArgumentException("Collection is invalid.");
        Wrapped_ = x;
        // A count of 0 makes the first MoveNext return false.
        Size_ = Wrapped_.Size;
    }
    
    /* IEnumerator */

    object IEnumerator.Current => Wrapped_[Index_];

    public ITcEventMessage Current => Wrapped_[Index_];

    public bool MoveNext()
    {
        // The cursor moves before the test, so with Size_ 2 it visits 0 and 1, then stops at 2.
        ++Index_;
        return Index_ < Size_;
    }

    public void Reset()
    {
        Index_ = -1;
    }

    /* IDisposable */

    public void Dispose() { }

    /* Private */

    private int Size_;

    private TcEventMessageCollection Wrapped_;

    private int Index_ = -1;
}
