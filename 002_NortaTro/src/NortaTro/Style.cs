/*
 * Holds a named style bound to a CTableStyle. Name starts as an empty string and changes through
 * base SetProperty, while id is a plain auto-property.
 */
using System;

namespace NortaTro
{
    /// <summary>
    /// Style - стиль RNIC мобильного терминала, Business Object
    /// </summary>
    public class Style : Dataset.BObject, Dataset.B1Object
    {
        private string _name = "";

        public Style() { }
        public Style(CTableStyle t) : base(t) { }

        [System.Xml.Serialization.XmlAttribute]
        public int id { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get { return _name; }
            set { base.SetProperty(ref _name, value); }
        }
    }
}
