/*
 * Holds one Ugalileo row, where each property mirrors a column declared in CTableUgalileo and
 * XmlSerializer writes it as an XML attribute. Every setter except id passes its backing field by
 * ref to SetProperty from BObject, so changes go through one base method. Trak is not stored: on
 * each read it resolves TraksId through the table's parent database, and it is left out of XML.
 */
namespace NortaTro
{
    using System;
    using Dataset;
    using System.Xml.Serialization;

    public class Ugalileo : BObject, Dataset.B1Object
    {
	    /// <summary>
	    /// id is an auto-property, so assigning it bypasses SetProperty.
	    /// </summary>
	    [XmlAttribute]
        public int id { get; set; }
        /// <summary>
        /// Dat1 and Time1 start at the local time of construction rather than at DateTime.MinValue.
        /// </summary>
        private DateTime _dat1 = DateTime.Now;
		[XmlAttribute]
		public DateTime Dat1 { get { return _dat1; } set { SetProperty(ref _dat1, value); } }

        private int _traksId; 
		[XmlAttribute]
		public int TraksId { get { return _traksId; } set { SetProperty(ref _traksId, value); } }
        /// <summary>
        /// Each read casts the owning table's parent database and looks the Trak up by id. The
        /// setter stores only the id, or 0 for null, and goes through TraksId so SetProperty still
        /// runs.
        /// </summary>
        [XmlIgnore]
        public Trak Trak { get { return ((CDatabaseLantania)_table.parentDataBase).Trak.GetById(_traksId); } set { TraksId = value == null ? 0 : value.id; } }

        private int _deviceId; 
		[XmlAttribute]
		public int DeviceId { get { return _deviceId; } set { SetProperty(ref _deviceId, value); } }

        private int _nom; 
		[XmlAttribute]
		public int Nom { get { return _nom; } set { SetProperty(ref _nom, value); } }

        private int _uNom; 
		[XmlAttribute]
		public int UNom { get { return _uNom; } set { SetProperty(ref _uNom, value); } }

        private DateTime _time1 = DateTime.Now;
		[XmlAttribute]
		public DateTime Time1 { get { return _time1; } set { SetProperty(ref _time1, value); } }

        private int _sputn; 
		[XmlAttribute]
		public int Sputn { get { return _sputn; } set { SetProperty(ref _sputn, value); } }

        /// <summary>
        /// The decimal fields start at 0 like the int ones; only the two DateTime fields get a set
        /// default.
        /// </summary>
        private decimal _lat; 
		[XmlAttribute]
		public decimal Lat { get { return _lat; } set { SetProperty(ref _lat, value); } }

        private decimal _lng; 
		[XmlAttribute]
		public decimal Lng { get { return _lng; } set { SetProperty(ref _lng, value); } }

        private decimal _speed; 
		[XmlAttribute]
		public decimal Speed { get { return _speed; } set { SetProperty(ref _speed, value); } }

        private decimal _angle; 
		[XmlAttribute]
		public decimal Angle { get { return _angle; } set { SetProperty(ref _angle, value); } }

        private int _height; 
		[XmlAttribute]
		public int height { get { return _height; } set { SetProperty(ref _height, value); } }

        private int _hdop; 
		[XmlAttribute]
		public int hdop { get { return _hdop; } set { SetProperty(ref _hdop, value); } }

        private int _statusU; 
		[XmlAttribute]
		public int StatusU { get { return _statusU; } set { SetProperty(ref _statusU, value); } }

        private int _uosn; 
		[XmlAttribute]
		public int Uosn { get { return _uosn; } set { SetProperty(ref _uosn, value); } }

        private int _ures; 
		[XmlAttribute]
		public int Ures { get { return _ures; } set { SetProperty(ref _ures, value); } }

        private int _temp; 
		[XmlAttribute]
		public int Temp { get { return _temp; } set { SetProperty(ref _temp, value); } }


        private int _accX; 
		[XmlAttribute]
		public int AccX { get { return _accX; } set { SetProperty(ref _accX, value); } }

        private int _accY; 
		[XmlAttribute]
		public int AccY { get { return _accY; } set { SetProperty(ref _accY, value); } }

        private int _accZ; 
		[XmlAttribute]
		public int AccZ { get { return _accZ; } set { SetProperty(ref _accZ, value); } }

        private int _statusOut; 
		[XmlAttribute]
		public int StatusOut { get { return _statusOut; } set { SetProperty(ref _statusOut, value); } }

        private int _statusIn; 
		[XmlAttribute]
		public int StatusIn { get { return _statusIn; } set { SetProperty(ref _statusIn, value); } }

        private int _ua1; 
		[XmlAttribute]
		public int Ua1 { get { return _ua1; } set { SetProperty(ref _ua1, value); } }

        private int _ua2; 
		[XmlAttribute]
		public int Ua2 { get { return _ua2; } set { SetProperty(ref _ua2, value); } }

        private int _ua3; 
		[XmlAttribute]
		public int Ua3 { get { return _ua3; } set { SetProperty(ref _ua3, value); } }

        private int _ua4; 
		[XmlAttribute]
		public int Ua4 { get { return _ua4; } set { SetProperty(ref _ua4, value); } }

        private int _rS232_0; 
		[XmlAttribute]
		public int RS232_0 { get { return _rS232_0; } set { SetProperty(ref _rS232_0, value); } }

        private int _rS232_1; 
		[XmlAttribute]
		public int RS232_1 { get { return _rS232_1; } set { SetProperty(ref _rS232_1, value); } }

        /// <summary>
        /// Parameterless constructor, which XmlSerializer needs in order to create instances.
        /// </summary>
        public Ugalileo() { }

        /// <summary>
        /// The table passed here goes to BObject.
        /// </summary>
        public Ugalileo(CTableUgalileo t) : base(t) { }
    }
}
