/*
 * Holds one test measurement for a device: position, time, speed, voltage and motor state, with
 * each change going through base SetProperty. DeviceId stores the link, and Device resolves it on
 * every read through the owning table's database.
 */
using System;
using System.Xml.Serialization;

namespace NortaTro
{
    /// <summary>
    /// Трэк Demo - один тестовый замер, Business Object
    /// </summary>
    public class DemoTrak : Dataset.BObject, Dataset.B1Object
    {

        private int _deviceId;
        private decimal _lat;
        private decimal _lng;
        /// <summary>
        /// A new object carries the time of its construction until Dat1 is assigned.
        /// </summary>
        private DateTime _dat1 = DateTime.Now;
        private decimal _speed;
        private decimal _voltage;
        private bool _motor;




        public DemoTrak() { }
        public DemoTrak(CTableDemoTrak t) : base(t) { }

        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public int DeviceId
        {
            get { return _deviceId; }
            set { base.SetProperty(ref _deviceId, value); }
        }
        [XmlIgnore]
        public Device Device
        {
            // The lookup runs on every read and needs _table, which only the CTableDemoTrak
            // constructor passes to the base. The cast requires the parent database to be a
            // CDatabaseLantania.
            get { return ((CDatabaseLantania)_table.parentDataBase).Device.GetById(_deviceId); }
            // Setting null stores 0, and a device with id 7 stores 7. The value goes through the
            // DeviceId setter, so SetProperty still runs.
            set { DeviceId = value==null ? 0 : value.id; }
        }

        [XmlAttribute]
        public decimal lat
        {
            get { return _lat; }
            set { base.SetProperty(ref _lat, value); }
        }

        [XmlAttribute]
        public decimal lng
        {
            get { return _lng; }
            set { base.SetProperty(ref _lng, value); }
        }

        [XmlAttribute]
        public DateTime Dat1
        {
            get { return _dat1; }
            set { base.SetProperty(ref _dat1, value); }
        }

        [XmlAttribute]
        public decimal Speed
        {
            get { return _speed; }
            set { base.SetProperty(ref _speed, value); }
        }
        [XmlAttribute]
        public decimal Voltage
        {
            get { return _voltage; }
            set { base.SetProperty(ref _voltage, value); }
        }
        [XmlAttribute]
        public bool Motor
        {
            get { return _motor; }
            set { base.SetProperty(ref _motor, value); }
        }
    }
}
