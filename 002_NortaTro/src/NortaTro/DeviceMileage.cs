/*
 * Holds one device's mileage record as the row object of the CTableDeviceMileage table. Each
 * column is a property whose setter goes through SetProperty, and Device turns DeviceId into a
 * Device through the owning database. Every property is an XML attribute except Device, which the
 * serializer skips.
 */
using System;
using Dataset;
using System.Xml.Serialization;

namespace NortaTro
{
    //Основные данные о пробеге
    public class DeviceMileage : BObject
    {
        private int _deviceId;
        private int _lastTrakId;
        private int _mileage;
        private int _motoage;
        private decimal _maxSpeed;
        /// <summary>
        /// Starts at the local time the object is created, so a new record with no RegDate assigned
        /// carries its creation time.
        /// </summary>
        private DateTime _regDate = DateTime.Now;
        public DeviceMileage()
        {
        }
        public DeviceMileage(CTableDeviceMileage t)
            : base(t)
        {
        }

        [XmlAttribute]
        public int DeviceId
        {
            get { return _deviceId; }
            set { SetProperty(ref _deviceId, value); }
        }
        [XmlIgnore]
        public Device Device
        {
            // Looks the device up on every read through the table's parent database; assigning
            // null stores DeviceId 0.
            get { return ((CDatabaseLantania)_table.parentDataBase).Device.GetById(_deviceId); }
            set { DeviceId = (value == null) ? 0 : value.id; }
        }
        [XmlAttribute]
        public int LastTrakId
        {
            get { return _lastTrakId; }
            set { SetProperty(ref _lastTrakId, value); }
        }
        [XmlAttribute]
        public int Mileage
        {
            get { return _mileage; }
            set { SetProperty(ref _mileage, value); }
        }
        [XmlAttribute]
        public int Motoage
        {
            get { return _motoage; }
            set { SetProperty(ref _motoage, value); }
        }
        [XmlAttribute]
        public decimal MaxSpeed
        {
            set { SetProperty(ref _maxSpeed, value); }
            get { return _maxSpeed; }
        }
        [XmlAttribute]
        public DateTime RegDate
        {
            set { SetProperty(ref _regDate, value); }
            get { return _regDate; }
        }
    }
}
