/*
 * Waybill stores the date, device, user and geo list of one waybill row. It exposes read-only
 * views of the linked Device and User, which fall back to empty text, false or 0 when the link
 * resolves to nothing. DeviceWay pairs a UserDevice with a calendar day: its constructor loads any
 * existing waybill and copies its GeoNomList into GeoList. Save writes GeoList back, asking
 * UserDevice.GetWaybill for a waybill when none was loaded.
 */
namespace NortaTro
{
    using System;
    using Dataset;
    using System.Xml.Serialization;

    public class Waybill : BObject
    {
        /// <summary>
        /// User and Device are looked up by id on every access, and each of these wrappers reads
        /// its link twice, once for the null test and once for the value.
        /// </summary>
        [XmlIgnore]
        public string UserName { get { return User != null ? User.username : string.Empty; } }
        [XmlIgnore]
        public string DeviceOwner { get { return Device != null ? Device.UserName : ""; } }
        [XmlIgnore]
        public string DeviceName { get { return Device != null ? Device.Name : ""; } }
        [XmlIgnore]
        public string DeviceComment { get { return Device != null ? Device.Comment : ""; } }
        [XmlIgnore]
        public string DeviceMarka { get { return Device != null ? Device.Marka : ""; } }
        [XmlIgnore]
        public string DeviceGosNum { get { return Device != null ? Device.GosNum : ""; } }
        [XmlIgnore]
        public string DeviceImei { get { return Device != null ? Device.Imei : ""; } }
        [XmlIgnore]
        public bool DeviceTaxi { get { return Device != null && Device.Taxi; } }
        [XmlIgnore]
        public bool DeviceIsRnci { get { return Device != null && Device.IsRnci; } }
        [XmlIgnore]
        public bool DeviceUserSIM { get { return Device != null && Device.UserSIM; } }
        [XmlIgnore]
        public string DeviceTypeName { get { return Device != null ? Device.DeviceTypeName : ""; } }
        [XmlIgnore]
        public int Dut { get { return Device != null ? Device.Dut : 0; } }
        /// <summary>
        /// Writes straight to the looked-up Device object and is ignored when none is found;
        /// nothing is saved here.
        /// </summary>
        [XmlIgnore]
        public bool IsBilling { get { return Device != null && Device.IsBilling; } set { if (Device != null) Device.IsBilling = value; } }

        /// <summary>
        /// Starts at the local time of construction.
        /// </summary>
        private DateTime _date = DateTime.Now;
        [XmlAttribute]
        public DateTime Date { get { return _date; } set { SetProperty(ref _date, value); } }
        private int _deviceId; 
		[XmlAttribute]
		public int DeviceId { get { return _deviceId; } set { SetProperty(ref _deviceId, value); } }
        /// <summary>
        /// Setting Device stores only its id, or 0 for null, through DeviceId.
        /// </summary>
        [XmlIgnore]
        public Device Device { get { return ((CDatabaseLantania)_table.parentDataBase).Device.GetById(_deviceId); } set { DeviceId = value == null ? 0 : value.id; } }

        private int _userId; 
		[XmlAttribute]
		public int UserId { get { return _userId; } set { SetProperty(ref _userId, value); } }
        /// <summary>
        /// Setting User stores only its id, or 0 for null, through UserId.
        /// </summary>
        [XmlIgnore]
        public User User { get { return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_userId); } set { UserId = value == null ? 0 : value.id; } }

        private string _geoNomList;
		[XmlAttribute]
		public string GeoNomList { get { return _geoNomList; } set { SetProperty(ref _geoNomList, value); } }

        /// <summary>
        /// Parameterless constructor for XmlSerializer.
        /// </summary>
        public Waybill() { }

        public Waybill(CTableWaybill t) : base(t) { }
    }

    /// <summary>
    /// Plain helper class, not a BObject.
    /// </summary>
    public class DeviceWay
    {
        public Waybill Waybill;
        public UserDevice UDevice;
        public DateTime Date = DateTime.Today;

        public string GeoList = string.Empty;

        /// <summary>
        /// With no UDevice, IsCar defaults to true and the other views to 0 or empty text.
        /// </summary>
        public bool IsCar { get { return UDevice == null || UDevice.IsCar; } }
        public int GroupId { get { return UDevice != null ? UDevice.GroupId : 0; } }

        public string DeviceComment { get { return UDevice != null ? UDevice.DeviceComment : string.Empty; } }
        public int DeviceId { get { return UDevice != null ? UDevice.DeviceId : 0; } }
        public string DeviceIdStr { get { return UDevice != null ? UDevice.DeviceId.ToString() : string.Empty; } }
        public string CarImageText { get { return UDevice != null ? UDevice.CarImageText : string.Empty; } }


        public DeviceWay(UserDevice user_device, DateTime date)
        {
            UDevice = user_device;
            // .Date drops the time, so every DeviceWay for the same day asks for the same date.
            Date = date.Date;

            if (UDevice != null)
            {
                // The second argument is false here, while Save passes true only when GeoList has
                // text.
                Waybill = UDevice.GetWaybill(Date, false);
                if (Waybill != null)
                    GeoList = Waybill.GeoNomList;
            }
        }

        public bool Save()
        {
            if (UDevice != null)
            {
                // Asked again only when the constructor found no waybill.
                if (Waybill == null)
                    Waybill = UDevice.GetWaybill(Date, !String.IsNullOrEmpty(GeoList));

                if (Waybill != null)
                {
                    // An existing waybill is saved even when GeoList is empty, which overwrites
                    // its list with empty text.
                    Waybill.GeoNomList = GeoList;
                    Waybill.Save2();
                    return true;
                }
            }
            // Returns false when there is no UDevice or GetWaybill gives back null.
            return false;
        }

    }
}
