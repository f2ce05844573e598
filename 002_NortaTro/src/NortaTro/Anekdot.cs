/*
 * Holds one text entry with an image and an optional timestamp, and binds to a CTableAnekdot
 * through its table constructor. Every setter except id's goes through base SetProperty.
 */
using System;
using System.Drawing;

namespace NortaTro
{
    /// <summary>
    /// Anekdot, Business Object
    /// </summary>
    public class Anekdot : Dataset.BObject, Dataset.B1Object
    {

        private string _text;
        private Image _image;
        private DateTime? _dateTime;

        public Anekdot() { }
        public Anekdot(CTableAnekdot t) : base(t) { }

        [System.Xml.Serialization.XmlAttribute]
        public int id { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Text
        {
            get { return _text; }
            set { base.SetProperty(ref _text, value); }
        }

        /// <summary>
        /// Excluded from XML output, so only id, Text and DateTime are serialized.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Image Image
        {
            get { return _image; }
            set { base.SetProperty(ref _image, value); }
        }

        [System.Xml.Serialization.XmlElement]
        public DateTime? DateTime
        {
            get { return _dateTime; }
            set { base.SetProperty(ref _dateTime, value); }
        }
    }
}
