/*
 * Stores Fmmu objects in a private List and passes each ICollection member directly to it, so
 * order and duplicates follow List behaviour.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
    public class FmmuCollection : ICollection<Fmmu>
    {
        /// <summary>
        /// Created with the instance and never replaced, so members never see null.
        /// </summary>
        List<Fmmu> _list = new List<Fmmu>();

        #region ICollection<Fmmu> Members

        public void Add(Fmmu item)
        {
            _list.Add(item);
        }
        public void Clear()
        {
            _list.Clear();
        }

        public bool Contains(Fmmu item)
        {
            return _list.Contains(item);
        }

        /// <summary>
        /// Throws for a null array, a negative index, or too little room after arrayIndex.
        /// </summary>
        public void CopyTo(Fmmu[] array, int arrayIndex)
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

        public bool Remove(Fmmu item)
        {
            return _list.Remove(item);
        }

        public IEnumerator<Fmmu> GetEnumerator()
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
