/*
 * Holds ExecutionUnit objects in a private List and passes every ICollection member straight to
 * it, keeping insertion order and allowing duplicates.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace EtherCAT.Description
{
    public class ExecutionUnitCollection : ICollection<ExecutionUnit>
    {
        /// <summary>
        /// Created with the instance and never reassigned; every member works on this list.
        /// </summary>
        List<ExecutionUnit> _list = new List<ExecutionUnit>();

        #region ICollection<ExecutionUnit> Members
        public void Add(ExecutionUnit item)
        {
            _list.Add(item);
        }
        public void Clear()
        {
            _list.Clear();
        }

        public bool Contains(ExecutionUnit item)
        {
            return _list.Contains(item);
        }

        /// <summary>
        /// Throws if array is null, if arrayIndex is negative, or if the space left from arrayIndex
        /// is smaller than Count.
        /// </summary>
        public void CopyTo(ExecutionUnit[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Removes only the first equal item; returns false if there is none.
        /// </summary>
        public bool Remove(ExecutionUnit item)
        {
            return _list.Remove(item);
        }

        public IEnumerator<ExecutionUnit> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion
    }
}
