namespace EtherCAT.Description
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using TwinCAT.Utilities.Xml;


    /// <summary>
    /// Label.
    /// </summary>
    public class Label : ICollection<LocalizedString>
    {
        #region instance members
        /// <summary>Internal list.</summary>
        private List<LocalizedString> _list = new List<LocalizedString>();

        /// <summary>Internal hash.</summary>
        private Dictionary<int, LocalizedString> _hash = new Dictionary<int, LocalizedString>();
        #endregion instance member

        #region Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="Label"/> class.
        /// </summary>
        private Label()
        {
        }



        /// <summary>
        /// Initializes a new instance of the <see cref="Label"/> class.
        /// </summary>
        /// <param name="root">The root.</param>
        /// <param name="reader">The reader.</param>
        public Label( string root, System.Xml.XmlReader reader )
        {
            // The reader must start on the first element named root; a label with no such element
            // throws.
            if ( reader.NodeType != System.Xml.XmlNodeType.Element
                || reader.Name != root )
            {
                throw new System.Xml.XmlException();
            }

            // Consumes consecutive sibling elements with the same name, one per language, and
            // stops at the first node that is not such an element.
            while ( reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == root )
            {
                LocalizedString item = new LocalizedString( root, reader );

                // Invalid entries are dropped, and only the first entry per LCID is kept, so a
                // later duplicate language never replaces an earlier one.
                if ( item.Valid )
                {
                    if ( false == this.Contains( item.Lcid ) )
                    {
                        this.Add( item );
                    }
                }
            }
        }

        #endregion Methods

        #region Properties

        /// <summary>Gets the empty.
        /// </summary>
        /// <value>The empty.</value>
        public static Label Empty
        {
            // One shared empty instance; its setters still mutate it, which would affect every
            // user of Empty.
            get { return s_static; }
        }

        /// <summary>Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public string Text
        {
            get
            {
                // Reads the text for the current UI language, falling back to the English LCID
                // through GetText.
                return GetText( CultureInfo.CurrentUICulture.LCID );
            }
            set
            {
                // Writing replaces any text for the current UI language rather than adding a
                // second entry.
                setText( value, CultureInfo.CurrentUICulture.LCID );
            }
        }


        /// <summary>Gets or sets the fallback text.
        /// </summary>
        /// <value>The fallback text.</value>
        public string FallbackText
        {
            get
            {
                // The fallback is LCID 1033, the default for strings read without an LcId
                // attribute.
                return GetText( LocalizedString.FallbackCulture );
            }
            set
            {
                setText( value, LocalizedString.FallbackCulture );
            }
        }


        /// <summary>Gets the text.
        /// </summary>
        /// <param name="lcid">The lcid.</param>
        /// <returns>The text.</returns>
        public string GetText( int lcid )
        {
            LocalizedString item = null;

            // An empty label yields an empty string, never null.
            if ( _list.Count == 0 )
            {
                return string.Empty;
            }

            if ( false == _hash.TryGetValue( lcid, out item ) )
            {
                // When the requested language is missing the fallback entry is tried; if that is
                // missing too the result is an empty string.
                _hash.TryGetValue( LocalizedString.FallbackCulture, out item );
            }

            if ( item != null )
            {
                return item.Text;
            }

            return string.Empty;
        }

        /// <summary>Sets the text.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="lcId">The lc id.</param>
        private void setText( string value, int lcId )
        {
            // Remove first because Add throws on a duplicate LCID in the dictionary.
            Remove( lcId );
            // A non-positive lcId leaves the new string on the fallback LCID, so the English entry
            // is written instead.
            Add( new LocalizedString( value, lcId ) );
        }
        #endregion Properties

        #region ICollection<LocalizedString> Members


        /// <summary>Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Add( LocalizedString item )
        {
            // Throws ArgumentException when the LCID is already present; the dictionary and list
            // must stay in step, so the list is only added to after the dictionary succeeds.
            _hash.Add( item.Lcid, item );
            _list.Add( item );
        }


        /// <summary>Clears this instance.
        /// </summary>
        public void Clear()
        {
            _hash.Clear();
            _list.Clear();
        }


        /// <summary>Queries whether the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public bool Contains( LocalizedString item )
        {
            // Membership is by LCID, not by text, so any entry with the same language counts as
            // contained.
            return Contains( item.Lcid );
        }

        /// <summary>Queries whether the specified item.
        /// </summary>
        /// <param name="lcid">The lcid.</param>
        public bool Contains( int lcid )
        {
            return _hash.ContainsKey( lcid );
        }


        /// <summary>Copies the specified array.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        public void CopyTo( LocalizedString[] array, int arrayIndex )
        {
            _list.CopyTo( array, arrayIndex );
        }


        /// <summary>Gets the count.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get { return _list.Count; }
        }


        /// <summary>Gets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly
        {
            // IsReadOnly reports true, yet Add, Clear, Remove and the Text setters still change
            // the label.
            get { return true; }
        }


        /// <summary>Removes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public bool Remove( LocalizedString item )
        {
            // Removes whatever entry has the same LCID, even if it is a different object.
            return Remove( item.Lcid );
        }


        /// <summary>Removes the specified lc id.
        /// </summary>
        /// <param name="lcId">The lc id.</param>
        /// <returns>Success</returns>
        public bool Remove( int lcId )
        {
            LocalizedString localizedString = null;
            bool successor = false;

            if ( _hash.TryGetValue( lcId, out localizedString ) )
            {
                _hash.Remove( lcId );
                // The list entry is removed by the instance found in the dictionary, keeping both
                // containers consistent.
                _list.Remove( localizedString );
                successor = true;
            }

            return successor;
        }
        #endregion
        #region IEnumerable<LocalizedString> Members

        /// <summary>Gets the enumerator.
        /// </summary>
        public IEnumerator<LocalizedString> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion



        #region IEnumerable Members

        /// <summary>Gets the enumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }
        #endregion
        /// <summary>Convert to string.
        /// </summary>
        /// <returns>The string.</returns>
        public override string ToString()
        {
            // ToString always uses the English fallback, independent of the UI culture.
            return this.FallbackText;
        }

        static private Label s_static = new Label();
    }


    /// <summary>
    /// Localized string
    /// </summary>
    public class LocalizedString
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizedString"/> class.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="lcId">The lc id.</param>
        public LocalizedString( string text, int lcId )
        {
            // Non-positive ids are ignored and the field keeps its fallback default.
            if ( lcId > 0 )
            {
                _lcid = lcId;
            }

            _text = text;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizedString"/> class.
        /// </summary>
        /// <param name="text">The text.</param>
        public LocalizedString( string text )
        {
            _text = text;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizedString"/> class.
        /// </summary>
        /// <param name="root">The root.</param>
        /// <param name="reader">The reader.</param>
        public LocalizedString( string root, System.Xml.XmlReader reader )
        {
            if ( reader.NodeType != System.Xml.XmlNodeType.Element
                || reader.Name != root )
            {
                throw new System.Xml.XmlException();
            }

            // Must be read before any Read call, which moves the reader off the start tag.
            bool bEmpty = reader.IsEmptyElement;

            string lcId = reader.GetAttribute( XML_LCID_ATTRIBUTE );
            if ( lcId != null )
            {
                // int.Parse uses the current culture and throws on a non-numeric LcId; a value of
                // zero or less is stored and makes the string invalid.
                _lcid = int.Parse( lcId );
            }

            if ( bEmpty )
            {
                _text = string.Empty;
                // An empty element has no end tag, so only the start tag is consumed.
                reader.ReadStartElement();
                reader.MoveToContent();
            }
            else
            {
                _text = reader.ReadElementString();
                reader.MoveToContent();

                // Only reached for non-empty elements; an invalid result is traced and still
                // returned, leaving the Label to drop it.
                if ( !this.Valid )
                {
                    global::EtherCAT.Description.Module.Trace.TraceWarning( string.Format( CultureInfo.CurrentCulture, "Invalid Localized String {0}", _text ) );
                }
            }
        }
        #region Fields

        /// <summary>Tag lcidAttribute.</summary>
        private const string XML_LCID_ATTRIBUTE = "LcId";

        /// <summary>Text.</summary>
        private string _text;

        /// <summary>Lcid.</summary>
        private int _lcid = LocalizedString.FallbackCulture;

        #endregion Fields


        #region Properties

        /// <summary>Gets the lcid.
        /// </summary>
        /// <value>The lcid.</value>
        public int Lcid
        {
            get { return _lcid; }
        }


        /// <summary>Gets the text.
        /// </summary>
        /// <value>The text.</value>
        public string Text
        {
            get { return _text; }
        }


        /// <summary>Gets a value indicating whether the <see cref="LocalizedString"/> is valid.
        /// </summary>
        /// <value><c>true</c> if valid; otherwise, <c>false</c>.</value>
        public bool Valid
        {
            get
            {
                // Valid needs a positive LCID and non-null text; an empty string is valid.
                if ( _lcid > 0
                    && _text != null )
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>Gets the fallback culture.
        /// </summary>
        /// <value>The fallback culture.</value>
        static public int FallbackCulture
        {
            // 1033 is the LCID of en-US, used as the English fallback.
            get { return 1033; }
        }
        #endregion Properties

    }
}
