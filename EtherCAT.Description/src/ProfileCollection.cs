/*
 * Holds device profiles in a List and satisfies ICollection by passing each call straight through
 * to it.
 */
using System.Collections;
using System.Collections.Generic;

namespace EtherCAT.Description
{
    /// <summary>
    /// Collection of device profiles.
    /// </summary>
    public class ProfileCollection : ICollection<EcProfile>
    {
        /// <summary>
        /// the profile list
        /// </summary>
        private List<EcProfile> _list = [];

        public void Add(EcProfile item)
        {
            _list.Add(item);
        }

        public void Clear()
        {
            _list.Clear();
        }

        public bool Contains(EcProfile item)
        {
            // No Equals override is shown on EcProfile, so this compares references.
            return _list.Contains(item);
        }

        public void CopyTo(EcProfile[] array, int arrayIndex)
        {
            // Throws as List.CopyTo does when the array is too short from arrayIndex onward.
            _list.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the number of elements actually contained in the profile collection.
        /// </summary>
        public int Count
        {
            get { return _list.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool Remove(EcProfile item)
        {
            // Removes only the first match and returns false when the item is absent.
            return _list.Remove(item);
        }

        public IEnumerator<EcProfile> GetEnumerator()
        {
            // Changing the collection while enumerating makes the enumerator throw on its next
            // step.
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }
}
