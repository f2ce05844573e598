/*
 * Describes the BillUserProfit record, which links a BillProfit, an optional BillProfitRate and a
 * Device, with two nullable dates and a comment. CTableBillUserProfit supplies seven column
 * descriptors in an array cached on first request. BillUserProfit stores the row values, pushes
 * every change except id through SetProperty, and exposes read-only properties that follow its
 * keys to the device, the device's owner and the profit. Those lookups run again on every read,
 * and each property falls back to 0, false or an empty string when a link is missing. The rate
 * comes from the linked rate row first and from the profit otherwise.
 */
using System;
using Dataset;

namespace NortaTro
{
    public class CTableBillUserProfit: CTable<BillUserProfit, CDatabaseLantania>
    {
        /// <summary>
        /// Private, so callers cannot create the table without a database.
        /// </summary>
        private CTableBillUserProfit() { }
        public CTableBillUserProfit(CDatabaseLantania db)
            : base(db)
        {
            // Disables the base IsChangesLog flag for this table.
            IsChangesLog = false;
        }

        public FieldDescription id = new FieldDescription(typeof(BillUserProfit), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public FieldDescription ProfitId = new FieldDescription(typeof(BillUserProfit), "ProfitId", "int", 0, FieldDescription.fieldProp.ForeignKey);
        public FieldDescription Dat1 = new FieldDescription(typeof(BillUserProfit), "Dat1", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription Dat2 = new FieldDescription(typeof(BillUserProfit), "Dat2", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// ProfitRateId combines the Empty and ForeignKey flags, unlike ProfitId and DeviceId,
        /// which carry ForeignKey alone.
        /// </summary>
        public FieldDescription ProfitRateId = new FieldDescription(typeof(BillUserProfit), "ProfitRateId", "int", 0, FieldDescription.fieldProp.Empty | FieldDescription.fieldProp.ForeignKey);
        public FieldDescription DeviceId = new FieldDescription(typeof(BillUserProfit), "DeviceId", "int", 0, FieldDescription.fieldProp.ForeignKey);
        /// <summary>
        /// Comment is the only string column here, with size 512 and the Nullable flag.
        /// </summary>
        public FieldDescription Comment = new FieldDescription(typeof(BillUserProfit), "Comment", "string", 512, FieldDescription.fieldProp.Nullable);

        private FieldDescription[] _fd = null;
        /// <summary>
        /// Built on the first call and then shared. The array order is the order listed below.
        /// </summary>
        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                _fd = new FieldDescription[] {
                id,
                ProfitId,
                Dat1,
                Dat2,
                ProfitRateId,
                DeviceId,
                Comment
                };
            }
            return _fd;
        }
    }

    public class BillUserProfit : BObject, B1Object
    {
        private int _profitId;
        private DateTime? _dat1 = null;
        private DateTime? _dat2 = null;
        private int _profitRateId;
        private int _deviceId;
        private string _comment;

        public BillUserProfit() { }
        public BillUserProfit(CTableBillUserProfit t) : base(t) { }
        /// <summary>
        /// id is a plain auto-property, so unlike the other setters its changes do not pass through
        /// SetProperty.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]public int id { get; set; }
        [System.Xml.Serialization.XmlAttribute]public int ProfitId
        {
            get { return _profitId; }
            set { SetProperty(ref _profitId, value); }
        }
        [System.Xml.Serialization.XmlElement]public DateTime? Dat1
        {
            get { return _dat1; }
            set { SetProperty(ref _dat1, value); }
        }
        [System.Xml.Serialization.XmlElement]public DateTime? Dat2
        {
            get { return _dat2; }
            set { SetProperty(ref _dat2, value); }
        }
        [System.Xml.Serialization.XmlAttribute]public int ProfitRateId
        {
            get { return _profitRateId; }
            set { SetProperty(ref _profitRateId, value); }
        }
        [System.Xml.Serialization.XmlAttribute]public int DeviceId
        {
            get { return _deviceId; }
            set { SetProperty(ref _deviceId, value); }
        }
        [System.Xml.Serialization.XmlAttribute]public string Comment
        {
            get { return _comment; }
            set { SetProperty(ref _comment, value); }
        }
        
        /// <summary>
        /// Each navigation getter asks the parent database's table for the row by id on every
        /// access. Setters write only the key through the matching id property, mapping null to 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]public BillProfit Profit
        {
            get
            {
                return ((CDatabaseLantania)_table.parentDataBase).BillProfit.GetById(_profitId);
            }
            set
            {
                ProfitId = (value == null) ? 0 : value.id;
            }
        }
        [System.Xml.Serialization.XmlIgnore]public BillProfitRate ProfitRate
        {
            get
            {
                return ((CDatabaseLantania)_table.parentDataBase).BillProfitRate.GetById(_profitRateId);
            }
            set
            {
                ProfitRateId = (value == null) ? 0 : value.id;
            }
        }
        [System.Xml.Serialization.XmlIgnore]public Device Device
        {
            get
            {
                return ((CDatabaseLantania)_table.parentDataBase).Device.GetById(_deviceId);
            }
            set
            {
                DeviceId = (value == null) ? 0 : value.id;
            }
        }
        /// <summary>
        /// Device is read up to twice here, so one call can mean two lookups. 0 means no device is
        /// linked.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]public int OwnerId
        {
            get
            {
                if (Device != null)
                    return Device.OwnerId;
                return 0;
            }
        }
        /// <summary>
        /// The owner name is taken from the device's UserName.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]public string UserName
        {
            get
            {
                if (Device != null)
                    return Device.UserName;
                return string.Empty;
            }
        }
        [System.Xml.Serialization.XmlIgnore]public int UserCategoryId
        {
            get
            {
                // Device is evaluated up to three times and Device.Owner twice. A missing device
                // or owner gives 0.
                if (Device != null && Device.Owner != null)
                    return Device.Owner.ServiceCatId;
                return 0;
            }
        }
        [System.Xml.Serialization.XmlIgnore]public string UserCategoryName
        {
            get
            {
                if (Device != null && Device.Owner != null)
                    return Device.Owner.ServiceCategoryName;
                return string.Empty;
            }
        }
        [System.Xml.Serialization.XmlIgnore]public string ProfitName
        {
            get
            {
                if (Profit != null)
                    return Profit.Name;
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns false both when the profit is missing and when its Season flag is false, so
        /// callers cannot tell the two apart.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]public bool ProfitSeason
        {
            get
            {
                if (Profit != null)
                    return Profit.Season;
                return false;
            }
        }
        /// <summary>
        /// Precedence is a linked BillProfitRate first, then the profit's CurrentRate, then 0. For
        /// example, if ProfitRateId resolves to a row with Rate 12.5, the result is 12.5 whatever
        /// the profit's current rate is.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]public decimal Rate
        {
            get
            {
                if (ProfitRate != null)
                    return ProfitRate.Rate;
                if (Profit != null)
                    return Profit.CurrentRate;
                return 0;
            }
        }
        [System.Xml.Serialization.XmlIgnore]public string DeviceName
        {
            get
            {
                if (Device != null)
                    return Device.Name;
                return string.Empty;
            }
        }
        [System.Xml.Serialization.XmlIgnore]public string DeviceComment
        {
            get
            {
                if (Device != null)
                    return Device.Comment;
                return string.Empty;
            }
        }
        [System.Xml.Serialization.XmlIgnore]public string DeviceMarka
        {
            get
            {
                if (Device != null)
                    return Device.Marka;
                return string.Empty;
            }
        }
        [System.Xml.Serialization.XmlIgnore]public string DeviceGosNum
        {
            get
            {
                if (Device != null)
                    return Device.GosNum;
                return string.Empty;
            }
        }
        [System.Xml.Serialization.XmlIgnore]public bool DeviceIsRnci
        {
            get
            {
                if (Device != null)
                    return Device.IsRnci;
                return false;
            }
        }
        [System.Xml.Serialization.XmlIgnore]public bool DeviceUserSIM
        {
            get
            {
                if (Device != null)
                    return Device.UserSIM;
                return false;
            }
        }
        [System.Xml.Serialization.XmlIgnore]public int DeviceTypeId
        {
            get
            {
                // DeviceType must also resolve, otherwise the result is 0.
                if (Device != null && Device.DeviceType != null)
                    return Device.DeviceType.id;
                return 0;
            }
        }
        /// <summary>
        /// The full name comes from the device's FullDeviceName rather than being composed here.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]public string DeviceFullName
        {
            get
            {
                if (Device != null)
                    return Device.FullDeviceName;
                return string.Empty;
            }
        }

        /// <summary>
        /// The agreed rate when one is set, else the tariff's rate on the date.
        /// </summary>
        public decimal GetRateByDate(DateTime date)
        {
            // When a rate row is linked, the date argument is ignored. Only the profit fallback
            // uses it.
            if (ProfitRate != null)
                return ProfitRate.Rate;
            if (Profit != null)
                return Profit.GetRateByDate(date);
            return 0;
        }
    }
}
