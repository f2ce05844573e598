/*
 * Holds the stored columns of a Device row and a save path that also writes a change log. Scalar
 * properties each keep a private field and assign through the base SetProperty. Owner and
 * DeviceType translate between objects and the OwnerId and TypeId columns through the owning
 * CDatabaseLantania. Save2 routes through Save2WLog, which saves via the base class and then
 * passes TableValueChangesLog either the changed values or a single added/deleted marker, labelled
 * with LogRecordName. Mohtns is a shared month-name table read by MonthNormaK and MonthNormaZ.
 */
namespace NortaTro {
	using System;
	using System.Collections.Generic;
	using Dataset;

    public partial class Device : BObject, B1Object {
        /// <summary>
        /// Name starts as an empty string, while Comment, GosNum and Marka start as null;
        /// GetFullDeviceName uses Name as the base of its result.
        /// </summary>
        string _name = "";
        string _comment;
        string _gosNum;
        string _marka;
        /// <summary>
        /// For a new device the track style starts as "ff0000", thickness 1 and "ff", kept as plain
        /// strings and an int.
        /// </summary>
        string _trackColor = "ff0000";
        int _trackThickness = 1;
        string _trackTransparency = "ff";
        bool _taxi;
        int _ownerId;
        int _iconId;
        string _phoneUpr;
        string _phoneDevice;
        decimal _normaKm;
        string _phoneTaxi = "";
        /// <summary>
        /// TimeZone, DayOffset and TypeId start at 7, 0 and 1 for a new object; 1 is also what the
        /// DeviceType setter stores for null.
        /// </summary>
        int _timeZone = 7;
        int _dayOffset;
        int _typeId = 1;
        string _icon;
        bool _motorAsAcc;
        /// <summary>
        /// LowAcc and HiAcc default to 13.5 and 14.2, held as decimal so these values are exact.
        /// </summary>
        decimal _lowAcc = 13.5m;
        decimal _hiAcc = 14.2m;
        string _plomba;
        string _imei;
        int _number;
        string _fwVersion;
        string _hwVersion;
        /// <summary>
        /// NormaKc and NormaZc are used as indexes into Mohtns by MonthNormaK and MonthNormaZ, so
        /// they must stay within 0 to 12; 0 selects the "&amp;nbsp;" entry.
        /// </summary>
        int _normaKc;
        int _normaKd;
        decimal _normaZm;
        int _normaZc;
        int _normaZd;
        bool _useNormaZ;
        bool _userSIM;
        int _dut;
        int _fuelTank;
        /// <summary>
        /// Defaults to the local time at construction; DataRegNull treats any value not after
        /// NullDataReg as unset.
        /// </summary>
        DateTime _dataReg = DateTime.Now;

        public Device() {
        }

        public Device(CTableDevice t) : base(t) {
        }

        /// <summary>
        /// id is a plain auto-property, so assigning it bypasses SetProperty, unlike every other
        /// column here.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int id { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Name {
            get {
                return _name;
            }
            set {
                SetProperty(ref _name, value);
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Comment {
            get {
                return _comment;
            }
            set {
                SetProperty(ref _comment, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public string GosNum {
            get {
                return _gosNum;
            }
            set {
                SetProperty(ref _gosNum, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public string Marka {
            get {
                return _marka;
            }
            set {
                SetProperty(ref _marka, value);
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool Taxi {
            get {
                return _taxi;
            }
            set {
                SetProperty(ref _taxi, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public string TrackColor {
            get {
                return _trackColor;
            }
            set {
                SetProperty(ref _trackColor, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int TrackThickness {
            get {
                return _trackThickness;
            }
            set {
                SetProperty(ref _trackThickness, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public string TrackTransparency {
            get {
                return _trackTransparency;
            }
            set {
                SetProperty(ref _trackTransparency, value);
            }
        }


        [System.Xml.Serialization.XmlAttribute]
        public int OwnerId {
            get {
                return _ownerId;
            }
            set {
                SetProperty(ref _ownerId, value);
            }
        }
        /// <summary>
        /// The getter calls GetById on every read, so UserId and UserName repeat the lookup each
        /// time they use it; the setter stores 0 for null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public User Owner {
            get {
                return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_ownerId);
            }
            set {
                OwnerId = (value == null) ? 0 : value.id;
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int IconId {
            get {
                return _iconId;
            }
            set {
                SetProperty(ref _iconId, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public string PhoneUpr {
            get {
                return _phoneUpr;
            }
            set {
                SetProperty(ref _phoneUpr, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public string PhoneDevice {
            get {
                return _phoneDevice;
            }
            set {
                SetProperty(ref _phoneDevice, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public decimal NormaKm {
            get {
                return _normaKm;
            }
            set {
                SetProperty(ref _normaKm, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public string PhoneTaxi {
            get {
                return _phoneTaxi;
            }
            set {
                SetProperty(ref _phoneTaxi, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int TimeZone {
            get {
                return _timeZone;
            }
            set {
                SetProperty(ref _timeZone, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int DayOffset {
            get {
                return _dayOffset;
            }
            set {
                SetProperty(ref _dayOffset, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int TypeId {
            get {
                return _typeId;
            }
            set {
                SetProperty(ref _typeId, value);
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public DeviceType DeviceType {
            get {
                return ((CDatabaseLantania)_table.parentDataBase).DeviceType.GetById(_typeId);
            }
            // Unlike Owner, a null assignment sets TypeId to 1, the same as the field default,
            // rather than 0.
            set {
                TypeId = (value == null) ? 1 : value.id;
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public string Icon {
            get {
                return _icon;
            }
            set {
                SetProperty(ref _icon, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public bool MotorAsAcc {
            get {
                return _motorAsAcc;
            }
            set {
                SetProperty(ref _motorAsAcc, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public decimal LowAcc {
            get {
                return _lowAcc;
            }
            set {
                SetProperty(ref _lowAcc, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public decimal HiAcc {
            get {
                return _hiAcc;
            }
            set {
                SetProperty(ref _hiAcc, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public string Plomba {
            get {
                return _plomba;
            }
            set {
                SetProperty(ref _plomba, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public string Imei {
            get {
                return _imei;
            }
            set {
                SetProperty(ref _imei, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int Number {
            get {
                return _number;
            }
            set {
                SetProperty(ref _number, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public string fwVersion {
            get {
                return _fwVersion;
            }
            set {
                SetProperty(ref _fwVersion, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public string hwVersion {
            get {
                return _hwVersion;
            }
            set {
                SetProperty(ref _hwVersion, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int NormaKc {
            get {
                return _normaKc;
            }
            set {
                SetProperty(ref _normaKc, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int NormaKd {
            get {
                return _normaKd;
            }
            set {
                SetProperty(ref _normaKd, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public decimal NormaZm {
            get {
                return _normaZm;
            }
            set {
                SetProperty(ref _normaZm, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int NormaZc {
            get {
                return _normaZc;
            }
            set {
                SetProperty(ref _normaZc, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int NormaZd {
            get {
                return _normaZd;
            }
            set {
                SetProperty(ref _normaZd, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public bool UseNormaZ {
            get {
                return _useNormaZ;
            }
            set {
                SetProperty(ref _useNormaZ, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public bool UserSIM {
            get {
                return _userSIM;
            }
            set {
                SetProperty(ref _userSIM, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int Dut {
            get {
                return _dut;
            }
            set {
                SetProperty(ref _dut, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int FuelTank {
            get {
                return _fuelTank;
            }
            set {
                SetProperty(ref _fuelTank, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public DateTime DataReg {
            get {
                return _dataReg;
            }
            set {
                SetProperty(ref _dataReg, value);
            }
        }

        /// <summary>
        /// Saving a device always goes through the logging path, with an empty comment and author.
        /// </summary>
        public override void Save2() {
            Save2WLog("", "");
        }

        /// <summary>
        /// Saves through the base Save2 and, when the object reports Unchanged afterwards, records
        /// the save in TableValueChangesLog with the given comment and author. Example: an Added
        /// device is logged as one ChangedValuesItem with its table name and RecordNew set. A
        /// Changed device is logged with the list from GetChangedValuesToLog. An Unchanged device
        /// is neither saved nor logged.
        /// </summary>
        public void Save2WLog(String comment, String avtor) {
            // The state is captured first because the checks after base.Save2 need the kind of
            // save, while ObjectState itself is read again to see the outcome.
            ObjectStateType os = ObjectState;
            if (os == ObjectStateType.Unchanged) {
                return;
            }
            List<ChangedValuesItem> lchanges = null;
            // Changed values are gathered only for an edited row, and before the save runs.
            if (os == ObjectStateType.Changed) {
                lchanges = GetChangedValuesToLog();
            }
            base.Save2();
            // Logging happens only if the object reports Unchanged after base.Save2; any other
            // state leaves the log untouched. The id passed below is read after the save.
            if (ObjectState == ObjectStateType.Unchanged) {
                CDatabaseLantania cdb = (CDatabaseLantania)(this._table.parentDataBase);
                // A Changed row whose list is null or empty falls into the else branch, which
                // handles only Added and Deleted, so nothing is logged for it.
                if ((os == ObjectStateType.Changed) && (lchanges != null) && (lchanges.Count > 0)) {
                    TableValueChangesLog.SaveLog(cdb, lchanges, comment, avtor, id, LogRecordName());
                } else {
                    // Added and Deleted rows have no per-field changes, so one item naming the
                    // table and flagging the kind of change is logged for them.
                    if ((os == ObjectStateType.Added) || (os == ObjectStateType.Deleted)) {
                        lchanges = new List<ChangedValuesItem>();
                        ChangedValuesItem civ = new ChangedValuesItem();
                        civ.TableName = _table.TableName();
                        if (os == ObjectStateType.Added) {
                            civ.RecordNew = true;
                        } else {
                            if (os == ObjectStateType.Deleted) {
                                civ.RecordDelete = true;
                            }
                        }
                        lchanges.Add(civ);
                        TableValueChangesLog.SaveLog(cdb, lchanges, comment, avtor, id, LogRecordName());
                    }
                }
            }
        }
        /// <summary>
        /// Index 0 is an HTML non-breaking space and indexes 1 to 12 hold the Russian month names
        /// from January to December, so a month number picks its name directly. The array is public
        /// and static, so a write to it affects every device.
        /// </summary>
        public static string[] Mohtns = new string[]{
                                                            "&nbsp;",
                                                            "Январь",
                                                            "Февраль",
                                                            "Март",
                                                            "Апрель",
                                                            "Май",
                                                            "Июнь",
                                                            "Июль",
                                                            "Август",
                                                            "Сентябрь",
                                                            "Октябрь",
                                                            "Ноябрь",
                                                            "Декабрь"};
    }
}
