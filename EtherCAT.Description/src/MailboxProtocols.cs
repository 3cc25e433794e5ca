namespace EtherCAT.Description
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using TwinCAT.Utilities.Xml;    

    /// <summary>
    /// Mailbox protocol with its init commands.
    /// </summary>
    public class MailboxProtocol
    {
        /// <summary>Gets the init commands.
        /// </summary>
        /// <value>The init commands.</value>
        public InitCommandCollection InitCommands
        {
            // Subclasses fill this list; it starts empty, never null.
            get { return _initCommands; }
        }

        /// <summary>Internal list.</summary>
        protected InitCommandCollection _initCommands = new InitCommandCollection();
    }

    /// <summary>
    /// Collection of <see cref="MailboxProtocol"/> instances.
    /// </summary>
    public class MailboxProtocolCollection : ICollection<MailboxProtocol>
    {
        #region instance members
        /// <summary>Internal list.</summary>
        private List<MailboxProtocol> _list = new List<MailboxProtocol>();
        #endregion instance member

        #region Methods
        /// <summary>
        /// Helper method to add an entry to the collection
        /// </summary>
        /// <param name="item">Instance object</param>
        public void Add(MailboxProtocol item)
        {
            // Duplicates are kept in insertion order.
            _list.Add(item);
        }

        /// <summary>
        /// Helper method to clear the collection
        /// </summary>
        public void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// Helper method to check the content of the collection.
        /// </summary>
        /// <param name="item">Instance of this SDO object </param>
        /// <returns>true if object is present in collection</returns>
        public bool Contains(MailboxProtocol item)
        {
            return _list.Contains(item);
        }

        /// <summary>
        /// Helper method to copy to a different destination
        /// </summary>
        public void CopyTo(MailboxProtocol[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        /// <summary>Gets the number of entries in the collection.</summary>
        public int Count { get { return _list.Count; } }

        /// <summary>Gets the state of the collection.</summary>
        public bool IsReadOnly { get { return true; } }

        /// <summary>
        /// Helper method to remove an existing item from the collection
        /// </summary>
        public bool Remove(MailboxProtocol item)
        {
            return _list.Remove(item);
        }

        /// <summary>
        /// IEnumerator interface
        /// </summary>
        /// <returns>New enumerator object</returns>
        public IEnumerator<MailboxProtocol> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        /// <summary>Gets the enumerator.
        /// </summary>
        /// <returns>The enumerator.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }
        #endregion Methods
    }
}
