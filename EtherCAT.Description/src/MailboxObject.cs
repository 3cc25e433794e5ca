namespace EtherCAT.Description
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using TwinCAT.Utilities.Xml;    

    /// <summary>
    /// Generic mailbox object.
    /// </summary>
    public class MailboxObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MailboxObject"/> class.
        /// </summary>
        public MailboxObject()
        {            
        }

        /// <summary>Tag - Data.</summary>
        private const string XML_DATA = "Data";

        /// <summary>Tag - Comment.</summary>
        private const string XML_COMMENT = "Comment";

        #region Fields
        /// <summary>Data.</summary>
        protected byte[] data;

        /// <summary>Comment.</summary>
        protected string comment;
        #endregion Fields

        #region Properties


        /// <summary>Gets the data.
        /// </summary>
        /// <value>The data.</value>
        public byte[] Data
        {
            get { return this.data; }
        }


        /// <summary>Gets the comment.
        /// </summary>
        /// <value>The comment.</value>
        public string Comment
        {
            get { return this.comment; }
        }
        #endregion Properties

        #region Methods

        /// <summary>Deserializes the element.</summary>
        /// <param name="reader">The reader.</param>
        /// <returns>Success.</returns>
        protected virtual bool deserializeElement(System.Xml.XmlReader reader)
        {
            // Returns true only when this level consumed the element, so the caller's loop knows
            // not to skip it; false leaves the reader untouched on the unknown element.
            bool bSuccessor = false;
            
            // Data
            if (reader.NodeType == System.Xml.XmlNodeType.Element
                && reader.Name == XML_DATA)
            {
                // Data is read as BinHex text into a byte array; a later Data element replaces the
                // earlier one rather than appending to it.
                this.data = XmlUtil.ReadElementContentAsBinHex(reader);
                bSuccessor = true;
                // Moves past whitespace and comments so the caller's loop sees the next element or
                // end tag.
                reader.MoveToContent();
            }

            // Comment
            else if (reader.NodeType == System.Xml.XmlNodeType.Element
                && reader.Name == XML_COMMENT)
            {
                // A later Comment element overwrites an earlier one.
                this.comment = reader.ReadElementString();
                bSuccessor = true;
                reader.MoveToContent();
            }

            return bSuccessor;
        }
        #endregion Methods
    }

    /// <summary>
    /// Collection of <see cref="Transition"/> instances.
    /// </summary>
    public class TransitionCollection : ICollection<Transition>
    {
        #region instance members
        /// <summary>Internal list.</summary>
        private List<Transition> _list = new List<Transition>();
        #endregion instance member

        #region Methods
        /// <summary>
        /// Helper method to add an entry to the collection
        /// </summary>
        /// <param name="item">Instance object</param>
        public void Add(Transition item)
        {
            // Duplicates are kept, so a transition listed twice appears twice.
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
        public bool Contains(Transition item)
        {
            return _list.Contains(item);
        }

        /// <summary>
        /// Helper method to copy to a different destination
        /// </summary>
        public void CopyTo(Transition[] array, int arrayIndex)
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
        public bool Remove(Transition item)
        {
            return _list.Remove(item);
        }

        /// <summary>
        /// IEnumerator interface
        /// </summary>
        /// <returns>New enumerator object</returns>
        public IEnumerator<Transition> GetEnumerator()
        {
            // Enumerates in the order the transitions were added, which is document order when
            // filled by InitCommand.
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

    /// <summary>
    /// Collection of <see cref="InitCommand"/> instances.
    /// </summary>
    public class InitCommandCollection : ICollection<InitCommand>
    {
        #region instance members
        /// <summary>Internal list.</summary>
        private List<InitCommand> _list = new List<InitCommand>();
        #endregion instance member

        #region Methods
        /// <summary>
        /// Helper method to add an entry to the collection
        /// </summary>
        /// <param name="item">Instance object</param>
        public void Add(InitCommand item)
        {
            // Commands are kept in insertion order, so when filled from a file the list follows
            // document order.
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
        public bool Contains(InitCommand item)
        {
            return _list.Contains(item);
        }

        /// <summary>
        /// Helper method to copy to a different destination
        /// </summary>
        public void CopyTo(InitCommand[] array, int arrayIndex)
        {
            _list.CopyTo( array, arrayIndex );
        }

        /// <summary>Gets the number of entries in the collection.</summary>
        public int Count { get { return _list.Count; } }

        /// <summary>Gets the state of the collection.</summary>
        public bool IsReadOnly { get { return true; } }

        /// <summary>
        /// Helper method to remove an existing item from the collection
        /// </summary>
        public bool Remove(InitCommand item)
        {
            return _list.Remove( item );
        }

        /// <summary>
        /// IEnumerator interface
        /// </summary>
        /// <returns>New enumerator object</returns>
        public IEnumerator<InitCommand> GetEnumerator()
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
