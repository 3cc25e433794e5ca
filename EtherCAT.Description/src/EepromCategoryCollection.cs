/*
 * Wraps a private List of EepromCategory items behind ICollection, and every member passes
 * straight through to that list, so items keep their insertion order and duplicates or null
 * entries are accepted as List accepts them.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using TwinCAT.TypeSystem;
using TwinCAT.Ads.TypeSystem;
using TwinCAT.Utilities.Xml;
using TwinCAT.Utilities.DataTypes;

namespace EtherCAT.Description
{
    public class EepromCategoryCollection : ICollection<EepromCategory>
    {
        /// <summary>
        /// Created with the instance and never reassigned, so it is never null; all members below
        /// read or write this one list.
        /// </summary>
        List<EepromCategory> _list = new List<EepromCategory>();

        #region ICollection<EepromCategory> Members
        public void Add(EepromCategory item)
        {
            _list.Add(item);
        }
        public void Clear()
        {
            _list.Clear();
        }

        public bool Contains(EepromCategory item)
        {
            return _list.Contains(item);
        }

        /// <summary>
        /// List.CopyTo throws if array is null, if arrayIndex is negative, or if fewer than Count
        /// slots remain from arrayIndex onward.
        /// </summary>
        public void CopyTo(EepromCategory[] array, int arrayIndex)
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
        /// Removes only the first item that compares equal and returns false when none matches.
        /// </summary>
        public bool Remove(EepromCategory item)
        {
            return _list.Remove(item);
        }

        public IEnumerator<EepromCategory> GetEnumerator()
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
