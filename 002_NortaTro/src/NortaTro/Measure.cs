/*
 * Holds one Measure row in memory: an auto-property id plus Name and Mnem, which both start as
 * empty strings and change through the base SetProperty.
 */
using Dataset;

using System.Xml.Serialization;

namespace NortaTro
{
    public class Measure : BObject, B1Object
    {
        private string _name = "";
        private string _mnem = "";

        public Measure() { ; }

        /// <summary>
        /// Ties the object to its CTableMeasure through the BObject constructor.
        /// </summary>
        public Measure(CTableMeasure t)
            : base(t)
        {
        }

        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                SetProperty(ref _name, value);
            }
        }
        [XmlAttribute]
        public string Mnem
        {
            get
            {
                return _mnem;
            }
            set
            {
                SetProperty(ref _mnem, value);
            }
        }

    }
}
