/*
 * Holds one position sample for a device, with the same members as DemoTrak plus an integer Flags.
 * Each setter calls the inherited SetProperty without the base prefix, which reaches the same
 * method because the class declares none of its own. Device is a derived link resolved from
 * DeviceId on every read.
 */
using System;
using System.Xml.Serialization;

namespace NortaTro
{
    /// <summary>
    /// Business-object, table CTableTaxiPoint
    /// </summary>
    public class TaxiPoint : Dataset.BObject, Dataset.B1Object
    {
        private int _deviceId;
        private decimal _lat;
        private decimal _lng;
        /// <summary>
        /// Each new point is stamped with its construction time until Dat1 is set.
        /// </summary>
        private DateTime _dat1 = DateTime.Now;
        private decimal _speed;
        private decimal _voltage;
        private bool _motor;
        int _flags;

        public TaxiPoint() { }
        public TaxiPoint(CTableTaxiPoint t) : base(t) { }

        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public int DeviceId
        {
            get { return _deviceId; }
            set { SetProperty(ref _deviceId, value); }
        }

        [XmlIgnore]
        public Device Device
        {
            // Needs an object bound to a table through the CTableTaxiPoint constructor, since
            // _table is read and its parent database is cast to CDatabaseLantania.
            get { return ((CDatabaseLantania)_table.parentDataBase).Device.GetById(_deviceId); }
            // A null value maps to DeviceId 0, and any value goes through the DeviceId setter.
            set { DeviceId = value==null ? 0 : value.id; }
        }

        [XmlAttribute]
        public decimal lat
        {
            get { return _lat; }
            set { SetProperty(ref _lat, value); }
        }

        [XmlAttribute]
        public decimal lng
        {
            get { return _lng; }
            set { SetProperty(ref _lng, value); }
        }

        [XmlAttribute]
        public DateTime Dat1
        {
            get { return _dat1; }
            set { SetProperty(ref _dat1, value); }
        }

        [XmlAttribute]
        public decimal Speed
        {
            get { return _speed; }
            set { SetProperty(ref _speed, value); }
        }

        [XmlAttribute]
        public decimal Voltage
        {
            get { return _voltage; }
            set { SetProperty(ref _voltage, value); }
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
    }
}
