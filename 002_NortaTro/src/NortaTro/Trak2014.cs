/*
 * Holds one Trak2014 row, the object form of the sixteen columns of CTableTrak2014. Every column
 * except id is a property whose setter calls SetProperty; id is an auto-property. Every property
 * is serialized as an XML attribute except FuelV, which is an element.
 */
using System;
using Dataset;
using System.Xml.Serialization;

namespace NortaTro
{

    public class Trak2014 : BObject // информация с одного устройства
    {
        private int _deviceId;
        private decimal _lat;
        private decimal _lng;
        /// <summary>
        /// Holds the local time of construction until Dat1 is assigned.
        /// </summary>
        private DateTime _dat1 = DateTime.Now;
        private decimal _speed;
        private decimal _voltage;
        private bool _motor;
        private int _flags;
        /// <summary>
        /// These six int fields back columns flagged Nullable in CTableTrak2014; as plain ints they
        /// hold 0 when nothing is set.
        /// </summary>
        private int _vtoplivo;
        private int _freq;
        private int _temperature;
        private int _ftoplivo;
        private int _vers;
        private int _fuelT;
        /// <summary>
        /// The only nullable field, matching the decimal? type name in its column description.
        /// </summary>
        private decimal? _fuelV;

        public Trak2014()
        {
        }
        public Trak2014(CTableTrak2014 t)
            : base(t)
        {
        }

        /// <summary>
        /// id has no explicit backing field and no SetProperty call; it maps to the table's
        /// Identity column.
        /// </summary>
        [XmlAttribute]
        public int id { get; set; }
        [XmlAttribute]
        public int DeviceId
        {
            get { return _deviceId; }
            set { SetProperty(ref _deviceId, value); }
        }
        [XmlAttribute]
        public decimal lat
        {
            set { SetProperty(ref _lat, value); }
            get { return _lat; }
        }
        [XmlAttribute]
        public decimal lng
        {
            set { SetProperty(ref _lng, value); }
            get { return _lng; }
        }
        [XmlAttribute]
        public DateTime Dat1
        {
            set { SetProperty(ref _dat1, value); }
            get { return _dat1; }
        }
        [XmlAttribute]
        public decimal Speed
        {
            set { SetProperty(ref _speed, value); }
            get { return _speed; }
        }
        [XmlAttribute]
        public decimal Voltage
        {
            set { SetProperty(ref _voltage, value); }
            get { return _voltage; }
        }
        [XmlAttribute]
        public bool Motor
        {
            get { return _motor; }
            set { SetProperty(ref _motor, value); }
        }
        [XmlAttribute]
        public int Flags
        {
            get { return _flags; }
            set { SetProperty(ref _flags, value); }
        }
        [XmlAttribute]
        public int Vtoplivo
        {
            get { return _vtoplivo; }
            set { SetProperty(ref _vtoplivo, value); }
        }
        [XmlAttribute]
        public int Freq
        {
            get { return _freq; }
            set { SetProperty(ref _freq, value); }
        }
        [XmlAttribute]
        public int Temperature
        {
            get { return _temperature; }
            set { SetProperty(ref _temperature, value); }
        }
        [XmlAttribute]
        public int Ftoplivo
        {
            get { return _ftoplivo; }
            set { SetProperty(ref _ftoplivo, value); }
        }
        [XmlAttribute]
        public int vers
        {
            get { return _vers; }
            set { SetProperty(ref _vers, value); }
        }
        [XmlAttribute]
        public int FuelT
        {
            get { return _fuelT; }
            set { SetProperty(ref _fuelT, value); }
        }
        /// <summary>
        /// XmlSerializer rejects XmlAttribute on a Nullable&lt;T&gt; property, so FuelV alone is
        /// serialized as an element.
        /// </summary>
        [XmlElement]
        public decimal? FuelV
        {
            set { SetProperty(ref _fuelV, value); }
            get { return _fuelV; }
        }
    }
}
