/*
 * Stores calibration rows that each link a device id to a sensor level (levl) and a fuel amount.
 * CTableSignalCalibration declares the four columns, disables change logging and requests the
 * MemCash cache type. The Device property turns the stored DeviceId into a Device by looking it up
 * in the parent CDatabaseLantania each time it is read.
 */
using System.Diagnostics.CodeAnalysis;

namespace NortaTro
{
    public class CTableSignalCalibration : Dataset.CTable<SignalCalibration, CDatabaseLantania>
    {
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(SignalCalibration), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        /// <summary>
        /// DeviceId is flagged ForeignKey only, without the UniqValue flag that the user-id columns
        /// in the other tables carry.
        /// </summary>
        public Dataset.FieldDescription DeviceId = new Dataset.FieldDescription(typeof(SignalCalibration), "DeviceId", "int", 0, Dataset.FieldDescription.fieldProp.ForeignKey);
        public Dataset.FieldDescription levl = new Dataset.FieldDescription(typeof(SignalCalibration), "levl", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription fuel = new Dataset.FieldDescription(typeof(SignalCalibration), "fuel", "decimal", 5, Dataset.FieldDescription.fieldProp.Empty);

        private CTableSignalCalibration() { }
        private Dataset.FieldDescription[] _fd;
        public CTableSignalCalibration(CDatabaseLantania db) : base(db) { this.IsChangesLog = false; }

         public override Dataset.FieldDescription[] GetFieldsDescription()
         { if (_fd == null) _fd = new Dataset.FieldDescription[] { id, DeviceId, levl, fuel }; return _fd; }

         public override Dataset.CasheType GetCashType()
         { return Dataset.CasheType.MemCash; }
    }

    /// <summary>
    /// Таблица градуировка датчика уровня и соответствующий объем в литрах
    /// </summary>
    public class SignalCalibration : Dataset.BObject, Dataset.B1Object
    {
        private int _deviceId;
        private int _levl;
        private decimal _fuel;

        #region public fields

        [System.Xml.Serialization.XmlAttribute]
        public int id { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public int DeviceId
        {
            get { return _deviceId; }
            set { this.SetProperty(ref _deviceId, value); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Device Device
        {
            // Fetches the device on every read, so it reflects the current DeviceId; it needs a
            // table whose parent database is a CDatabaseLantania.
            get { return (_table.parentDataBase as CDatabaseLantania).Device.GetById(this._deviceId); }
            // Null clears the link by storing 0.
            set { DeviceId = value == null ? 0 : value.id; }
        }

        /// <summary>
        /// уровни сигнала
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int levl
        {
            get { return _levl; }
            set { this.SetProperty(ref _levl, value); }
        }

        /// <summary>
        /// Объем топливаемената
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public decimal fuel
        {
            get { return _fuel; }
            set { this.SetProperty(ref _fuel, value); }
        }
        #endregion public fields

        public SignalCalibration() { }
        /// <summary>
        /// Passes the owning table to the base, so the Device getter can reach the parent database.
        /// </summary>
        public SignalCalibration(CTableSignalCalibration t) : base(t) { }
    }
}
