/*
 * Maps the track points stored in the Trak2013 table. Each row pairs a DeviceId with a position, a
 * timestamp Dat1 and readings such as speed, voltage, motor state, flags, fuel and temperature.
 * CTableTrak2013 declares sixteen column descriptors and, unlike the other mappings here, does not
 * override GetCashType, so the base CTable decides the caching. Trak2013 derives from BObject
 * only, not B1Object, and routes every property write except id through SetProperty.
 */
using System;
using Dataset;
using System.Xml.Serialization;

namespace NortaTro
{
	public class CTableTrak2013 : CTable<Trak2013, CDatabaseLantania>
	{
		private Dataset.FieldDescription[]	_fd = null;
		private CTableTrak2013() { }
        public CTableTrak2013(CDatabaseLantania db)
            : base(db)
		{
			// Changes logging is turned off after the base constructor runs.
			this.IsChangesLog = false;
		}
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(Trak2013), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        /// <summary>
        /// DeviceId is declared Empty, not ForeignKey, and the entity offers no Device lookup, so
        /// the only link to a device is the stored number.
        /// </summary>
        public Dataset.FieldDescription DeviceId = new Dataset.FieldDescription(typeof(Trak2013), "DeviceId", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        /// <summary>
        /// Coordinates are kept as decimal, both in the descriptor type string and in the entity
        /// fields.
        /// </summary>
        public Dataset.FieldDescription lat = new Dataset.FieldDescription(typeof(Trak2013), "lat", "decimal", 9, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription lng = new Dataset.FieldDescription(typeof(Trak2013), "lng", "decimal", 9, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Dat1 = new Dataset.FieldDescription(typeof(Trak2013), "Dat1", "DateTime", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Speed = new Dataset.FieldDescription(typeof(Trak2013), "Speed", "decimal", 4, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Voltage = new Dataset.FieldDescription(typeof(Trak2013), "Voltage", "decimal", 3, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Motor = new Dataset.FieldDescription(typeof(Trak2013), "Motor", "bool", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Flags = new Dataset.FieldDescription(typeof(Trak2013), "Flags", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        /// <summary>
        /// The columns from here to FuelV are declared Nullable. In the entity, however, only FuelV
        /// has a nullable type; the others are plain int fields that start at 0.
        /// </summary>
        public Dataset.FieldDescription Vtoplivo = new Dataset.FieldDescription(typeof(Trak2013), "Vtoplivo", "int", 0, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription Freq = new Dataset.FieldDescription(typeof(Trak2013), "Freq", "int", 0, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription Temperature = new Dataset.FieldDescription(typeof(Trak2013), "Temperature", "int", 0, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription Ftoplivo = new Dataset.FieldDescription(typeof(Trak2013), "Ftoplivo", "int", 0, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription vers = new Dataset.FieldDescription(typeof(Trak2013), "vers", "int", 0, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription FuelT = new Dataset.FieldDescription(typeof(Trak2013), "FuelT", "int", 0, Dataset.FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// The type string here is decimal?, which matches the entity's decimal? property.
        /// </summary>
        public Dataset.FieldDescription FuelV = new Dataset.FieldDescription(typeof(Trak2013), "FuelV", "decimal?", 5, Dataset.FieldDescription.fieldProp.Nullable);
		public override Dataset.FieldDescription[] GetFieldsDescription()
		{
			if (_fd == null) 
			{
				// Built on the first call and reused after that; the order follows the
				// declarations above and ends with FuelV.
				_fd = new Dataset.FieldDescription[] { 
					id,
					DeviceId,
					lat,
					lng,
					Dat1,
					Speed,
					Voltage,
					Motor,
					Flags,
					Vtoplivo,
					Freq,
					Temperature,
					Ftoplivo,
					vers,
					FuelT,
					FuelV
                    };
			}

			return _fd;
		}
	}

	public class Trak2013 : BObject
	{
		public Trak2013()
		{
		}

        /// <summary>
        /// Passes the owning table to BObject. The parameterless constructor serves XmlSerializer
        /// and any other caller that has no table.
        /// </summary>
        public Trak2013(CTableTrak2013 t)
            : base(t)
        {
        }

        private int _deviceId;
        private decimal _lat;
        private decimal _lng;
        /// <summary>
        /// Set when the object is constructed, so a new point with no assigned Dat1 carries the
        /// time the object was created.
        /// </summary>
        private System.DateTime _dat1 = DateTime.Now;
        private decimal _speed;
        private decimal _voltage;
        private bool _motor;
        private int _flags;
        private int _vtoplivo;
        private int _freq;
        private int _temperature;
        private int _ftoplivo;
        private int _vers;
        private int _fuelT;
        /// <summary>
        /// The only field that can hold null. The other numeric readings default to zero and Motor
        /// defaults to false.
        /// </summary>
        private decimal? _fuelV = null;

		[System.Xml.Serialization.XmlAttribute()]
		public int id { get; set; }

		[System.Xml.Serialization.XmlAttribute()]
        public int DeviceId
        {
            get { return _deviceId; }
            set { SetProperty(ref _deviceId, value); }
        }

		[System.Xml.Serialization.XmlAttribute()]
		public decimal lat
		{
			get { return _lat; }
			set { SetProperty(ref _lat, value); }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public decimal lng
		{
			get { return _lng; }
			set { SetProperty(ref _lng, value); }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public DateTime Dat1
		{
			get { return _dat1; }
			set { SetProperty(ref _dat1, value); }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public decimal Speed
		{
			get { return _speed; }
			set { SetProperty(ref _speed, value); }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public decimal Voltage
		{
			get { return _voltage; }
			set { SetProperty(ref _voltage, value); }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public bool Motor
		{
			get { return _motor; }
			set { SetProperty(ref _motor, value); }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public int Flags
		{
			get { return _flags; }
			set { SetProperty(ref _flags, value); }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public int Vtoplivo
		{
			get { return _vtoplivo; }
			set { SetProperty(ref _vtoplivo, value); }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public int Freq
		{
			get { return _freq; }
			set { SetProperty(ref _freq, value); }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public int Temperature
		{
			get { return _temperature; }
			set { SetProperty(ref _temperature, value); }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public int Ftoplivo
		{
			get { return _ftoplivo; }
			set { SetProperty(ref _ftoplivo, value); }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public int vers
		{
			get { return _vers; }
			set { SetProperty(ref _vers, value); }
		}

		[System.Xml.Serialization.XmlAttribute()]
		public int FuelT
		{
			get { return _fuelT; }
			set { SetProperty(ref _fuelT, value); }
		}

        /// <summary>
        /// Uses XmlElement, not XmlAttribute like the other properties, because XmlSerializer
        /// rejects attributes of a Nullable type. FuelV therefore appears as a child element in the
        /// XML.
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public decimal? FuelV
        {
            get { return _fuelV; }
            set { SetProperty(ref _fuelV, value); }
        }
	}
}
