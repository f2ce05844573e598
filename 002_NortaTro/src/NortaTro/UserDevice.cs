/*
 * Represents one user's link to one device together with per-link settings such as track colour,
 * thickness, transparency, nickname, order, car image and fuel view mode. Id properties are stored
 * through SetProperty, and matching navigation properties resolve them through the owning
 * CDatabaseLantania on each read. Derived read-only properties forward to the linked Device, User
 * or GroupDevice and fall back to an empty string, false, 0 or null when the lookup yields
 * nothing. Waybills and Mainteances are loaded lazily for the user and device pair and cached on
 * the object; ResetMainteances clears only the maintenance cache.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.Drawing;


using Dataset;

namespace NortaTro
{
    public class UserDevice : BObject
    {
        public UserDevice() { ; }
        /// <summary>
        /// Binds the link to its table; every navigation property below casts that table's
        /// parentDataBase to CDatabaseLantania.
        /// </summary>
        public UserDevice(CTableUserDevice t) : base(t) { ; }

        // ***********************************************
        // *                 ДАННЫЕ                      *
        // ***********************************************
        #region ДАННЫЕ

        // ***********************************************
        // *                UserId                       *
        // ***********************************************
        int _userId;
        [XmlAttribute]
        public int UserId
        {
            get { return _userId; }
            set { SetProperty<int>(ref _userId, value); }
        }
        [XmlIgnore]
        public User User
        {
            // Resolved by UserId on each read; not cached.
            get { return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_userId); }
            // Null stores 0, the value the Waybills and Mainteances getters treat as no user.
            set { UserId = value == null ? 0 : value.id; }
        }

        // ***********************************************
        // *                DeviceId                     *
        // ***********************************************
        int _deviceId;
        [XmlAttribute]
        public int DeviceId
        {
            get { return _deviceId; }
            set { SetProperty<int>(ref _deviceId, value); }
        }
        [XmlIgnore]
        public Device Device
        {
            // Resolved through the database's Device table on every read; the derived properties
            // below call it repeatedly.
            get { return ((CDatabaseLantania)_table.parentDataBase).Device.GetById(_deviceId); }
            // Null stores 0; Mainteances will then skip its query because it needs DeviceId above
            // 0.
            set { DeviceId = value == null ? 0 : value.id; }
        }

        // ***********************************************
        // *                Active                       *
        // ***********************************************
        bool _active;
        /// <summary>
        /// Active, Visible and Hidden are independent flags that all start as false; nothing in
        /// this class ties them together.
        /// </summary>
        [XmlAttribute]
        public bool Active
        {
            get { return _active; }
            set { SetProperty<bool>(ref _active, value); }
        }

        // ***********************************************
        // *                Visible                      *
        // ***********************************************
        bool _visible;
        [XmlAttribute]
        public bool Visible
        {
            get { return _visible; }
            set { SetProperty<bool>(ref _visible, value); }
        }

        // ***********************************************
        // *                Hidden                       *
        // ***********************************************
        bool _hidden;
        [XmlAttribute]
        public bool Hidden
        {
            get { return _hidden; }
            set { SetProperty<bool>(ref _hidden, value); }
        }

        // ***********************************************
        // *                GroupId                      *
        // ***********************************************
        int _groupId;
        [XmlAttribute]
        public int GroupId
        {
            get { return _groupId; }
            set { SetProperty<int>(ref _groupId, value); }
        }
        [XmlIgnore]
        public GroupDevice GroupDevice
        {
            // Looks up the GroupDevice table by GroupId.
            get { return ((CDatabaseLantania)_table.parentDataBase).GroupDevice.GetById(_groupId); }
            set { GroupId = value == null ? 0 : value.id; }
        }

        // ***********************************************
        // *                TrackColor                   *
        // ***********************************************
        string _trackColor = "ff0000";
        /// <summary>
        /// The default track colour is the six-character string shown, kept as text rather than a
        /// Color value.
        /// </summary>
        [XmlAttribute]
        public string TrackColor { get { return _trackColor; } set { SetProperty<string>(ref _trackColor, value); } }

        // ***********************************************
        // *                TrackThickness               *
        // ***********************************************
        int _trackThickness = 1;
        [XmlAttribute]
        public int TrackThickness { get { return _trackThickness; } set { SetProperty<int>(ref _trackThickness, value); } }

        // ***********************************************
        // *                TrackTransparency            *
        // ***********************************************
        string _trackTransparency = "ff";
        /// <summary>
        /// Transparency is also stored as text, defaulting to the two-character string shown.
        /// </summary>
        [XmlAttribute]
        public string TrackTransparency { get { return _trackTransparency; } set { SetProperty<string>(ref _trackTransparency, value); } }

        // ***********************************************
        // *                Nick                         *
        // ***********************************************
        string _nick;
        /// <summary>
        /// Nick and CarImageText start as null, not empty strings.
        /// </summary>
        [XmlAttribute]
        public string Nick { get { return _nick; } set { SetProperty<string>(ref _nick, value); } }

        // ***********************************************
        // *                Dorder                       *
        // ***********************************************
        int _dorder;
        [XmlAttribute]
        public int Dorder { get { return _dorder; } set { SetProperty<int>(ref _dorder, value); } }

        // ***********************************************
        // *                CarImageId                   *
        // ***********************************************
        int _carImageId = 1;

        /// <summary>
        /// Defaults to 1 rather than 0, and the CarImage setter also falls back to 1 on null, so
        /// clearing the image restores id 1 instead of leaving no image.
        /// </summary>
        [XmlAttribute]
        public int CarImageId
        {
            get { return _carImageId; }
            set { SetProperty<int>(ref _carImageId, value); }
        }
        [XmlIgnore]
        public CarImage CarImage
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).CarImage.GetById(_carImageId); }
            set { CarImageId = value == null ? 1 : value.id; }
        }

        // ***********************************************
        // *                CarImageText                 *
        // ***********************************************
        string _carImageText;
        [XmlAttribute]
        public string CarImageText { get { return _carImageText; } set { SetProperty<string>(ref _carImageText, value); } }

        // ***********************************************
        // *                FuelViewModeId               *
        // ***********************************************
        int _fuelViewModeId = 1;

        /// <summary>
        /// Like CarImageId, defaults to 1, and the FuelViewMode setter writes 1 for null.
        /// </summary>
        [XmlAttribute]
        public int FuelViewModeId
        {
            get { return _fuelViewModeId; }
            set { SetProperty<int>(ref _fuelViewModeId, value); }
        }

        [XmlIgnore]
        public FuelViewMode FuelViewMode
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).FuelViewMode.GetById(_fuelViewModeId); }
            set { FuelViewModeId = value == null ? 1 : value.id; }
        }

        #endregion

        // ***********************************************
        // *                ПРОИЗВОДНЫЕ                  *
        // ***********************************************

        #region ПРОИЗВОДНЫЕ

        // ------------------------------------------------
        //                 группировка/авторизация
        // ------------------------------------------------
        #region Группировка/Авторизация

        /// <summary>
        /// Это автомобиль или устройство без спутникового наблюдения
        /// </summary>
        public bool IsCar
        {
            // A link whose device is missing is not a car.
            get { return Device != null && Device.IsCar; }
        }

        /// <summary>
        /// Имя группы
        /// </summary>
        public string GroupName
        {
            // Each mention of GroupDevice performs a new GetById lookup, so this getter looks the
            // group up twice when it exists.
            get
            {
                if (GroupDevice != null)
                    return GroupDevice.Name;
                else return "";
            }
        }

        /// <summary>
        /// Имя пользователя
        /// </summary>
        public string UserName
        {
            // Returns the linked User's username, or an empty string when UserId resolves to no
            // user.
            get
            {
                if (User != null)
                    return User.username;
                else
                    return "";
            }
        }

        /// <summary>
        /// Имя владельца устройства
        /// </summary>
        public string DeviceOwner
        {
            // Reads UserName from the linked Device rather than from this link's User; empty
            // string when there is no Device.
            get
            {
                if (Device != null)
                    return Device.UserName;
                else
                    return "";
            }
        }
        #endregion

        // ------------------------------------------------
        //                 DEVICE INFO
        // ------------------------------------------------
        #region Информация об устройстве

        /// <summary>
        /// Имя устройства
        /// </summary>
        public string DeviceName
        {
            // The device properties below follow one pattern: forward to Device when it resolves,
            // else return an empty string; the check and the read each repeat the lookup.
            get
            {
                if (Device != null)
                    return Device.Name;
                else
                    return "";
            }
        }
        /// <summary>
        /// Комментарий
        /// </summary>
        public string DeviceComment
        {
            get
            {
                if (Device != null)
                    return Device.Comment;
                else
                    return "";
            }
        }
        /// <summary>
        /// Марка устройства
        /// </summary>
        public string DeviceMarka
        {
            get
            {
                if (Device != null)
                    return Device.Marka;
                else
                    return "";
            }
        }

        /// <summary>
        /// Государственный номер
        /// </summary>
        public string DeviceGosNum
        {
            get
            {
                if (Device != null)
                    return Device.GosNum;
                else
                    return "";
            }
        }

        /// <summary>
        /// IMEI устройства
        /// </summary>
        public string DeviceImei
        {
            get
            {
                if (Device != null)
                    return Device.Imei;
                else
                    return "";
            }
        }

        /// <summary>
        /// Устройство имеет признак Taxi
        /// </summary>
        public bool DeviceTaxi
        {
            // The boolean forwards return false when DeviceId resolves to no Device.
            get { return Device != null ? Device.Taxi : false; }
        }

        /// <summary>
        /// Устройство находится в РНЦИ
        /// </summary>
        public bool DeviceIsRnci
        {
            get { return Device != null ? Device.IsRnci : false; }
        }

        /// <summary>
        /// Передаются собственные данные
        /// </summary>
        public bool DeviceUserSIM
        {
            get { return Device != null ? Device.UserSIM : false; }
        }


        /// <summary>
        /// Иконка автомобиля
        /// </summary>
        public System.Drawing.Image DeviceIcon
        {
            // Takes its picture from the DeviceIcon table by CarImageId, not from the CarImage
            // navigation property, and returns Pic2; it gives null when CarImageId is 0 or
            // negative or no icon row matches.
            get
            {
                if (CarImageId > 0)
                {
                    CDatabaseLantania db = (CDatabaseLantania)_table.parentDataBase;

                    DeviceIcon di = db.DeviceIcon.GetById(CarImageId);
                    if (di != null)
                        return di.Pic2;
                }
                return null;
            }
        }

        /// <summary>
        /// Имя типа устройства
        /// </summary>
        public string DeviceTypeName
        {
            get
            {
                if (Device != null)
                    return Device.DeviceTypeName;
                else
                    return "";
            }
        }

        /// <summary>
        /// Forwards Device.Dut, and 0 when no Device resolves.
        /// </summary>
        public int Dut
        {
            get
            {
                if (Device != null)
                    return Device.Dut;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Дата регистрации устройства
        /// </summary>
        public DateTime? DataRegNull
        {
            // Returns null rather than a default DateTime when there is no Device.
            get
            {
                if (Device != null)
                    return Device.DataRegNull;
                else
                    return null;
            }
        }


        /// <summary>
        /// Excluded from XML because nothing is stored on the link; the setter writes straight to
        /// the Device and does nothing when none resolves.
        /// </summary>
        [XmlIgnore]
        public bool IsBilling
        {
            get { return Device != null ? Device.IsBilling : false; }
            set { if (Device != null) Device.IsBilling = value; }
        }
        #endregion
        // ------------------------------------------------
        //                 WAYBILLS
        // ------------------------------------------------
        #region WAYBILLS

        SortList<Waybill> _waybills;
        [XmlIgnore]
        public SortList<Waybill> Waybills
        {
            get
            {
                // Loaded on first read and then kept; the list is not rebuilt if UserId or
                // DeviceId change later.
                if (_waybills == null)
                {
                    // Ids are copied into locals so the expression compares against the values
                    // captured now.
                    int uid = UserId;
                    int did = DeviceId;

                    // The query runs only when UserId is above 0; DeviceId is not checked here,
                    // unlike Mainteances.
                    if (uid > 0)
                        _waybills = ((CDatabaseLantania)_table.parentDataBase).Waybill
                                    .GetObjectListByExpr(w => (w.UserId == uid && w.DeviceId == did));
                    // With no user, or if the query yields null, an empty list bound to this
                    // object's table is cached instead, so the getter never returns null.
                    if (_waybills == null) _waybills = new SortList<Waybill>(_table);
                }
                return _waybills;
            }
        }

        #endregion

        // ------------------------------------------------
        //                 Mainteances
        // ------------------------------------------------
        #region MAINTEANCES

        SortList<Mainteance> _mainteances;

        [XmlIgnore]
        public SortList<Mainteance> Mainteances
        {
            get
            {
                // Cached until ResetMainteances sets the field back to null; call that after
                // maintenances for this pair are added or removed so the next read queries again.
                if (_mainteances == null)
                {
                    int uid = UserId;
                    int did = DeviceId;

                    // Requires both ids to be positive; otherwise, or on a null result, an empty
                    // list is cached.
                    if (uid > 0 && did > 0)
                        _mainteances = ((CDatabaseLantania)_table.parentDataBase).Mainteance
                                    .GetObjectListByExpr(m => (m.UserId == uid && m.DeviceId == did));
                    if (_mainteances == null) _mainteances = new SortList<Mainteance>(_table);
                }
                return _mainteances;
            }
        }

        /// <summary>
        /// Сбросить ТО
        /// </summary>
        public void ResetMainteances() { _mainteances = null; }

        /// <summary>
        /// Имеются действующие мероприятия ТО
        /// </summary>
        public bool IsActivesMainteances
        {
            get        {
                // Returns true at the first maintenance whose IsAnyDone is false; an empty list
                // gives false.
                foreach (Mainteance mnt in Mainteances)
                {
                    if (!mnt.IsAnyDone)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Имеются мероприятия ТО для корректировки 
        /// </summary>
        public bool IsPassagesMainteances
        {
            get
            {
                // Matches an entry that is not IsDone and has a PassageDate; this uses IsDone,
                // while IsActivesMainteances uses IsAnyDone.
                Mainteance m = Mainteances.Find(mnt => { return !mnt.IsDone && mnt.PassageDate != null; });
                return m != null;
            }
        }

        public int PassagesMainteancesCount
        {
            get
            {
                int res = 0;

                // Counts with the same test as IsPassagesMainteances, so the count is above 0
                // exactly when that property is true.
                foreach (Mainteance mnt in Mainteances)
                {
                    if (mnt.PassageDate != null && !mnt.IsDone)
                        res++;
                }
                return res;
            }
        }

        public int ActiveMainteancesCount
        {
            get
            {
                int res = 0;
                foreach (Mainteance mnt in Mainteances)
                {
                    // Finished maintenances are skipped before their type is examined.
                    if (mnt.IsDone) continue;

                    // TypeId picks which list decides activity: 1 Mileages, 2 Motoages, 3 Seasons;
                    // any other TypeId is never counted.
                    switch (mnt.TypeId)
                    {
                        case 1: // Mileages
                            // An entry counts only if its list is non-empty and its last item is
                            // not done; for example, three Mileages with the third done skip the
                            // entry, while the third not done counts it even if earlier ones are
                            // done.
                            if (mnt.Mileages.Count <= 0 || mnt.Mileages[mnt.Mileages.Count - 1].IsDone) continue;
                            break;
                        case 2: // Motoages
                            if (mnt.Motoages.Count <= 0 || mnt.Motoages[mnt.Motoages.Count - 1].IsDone) continue;
                            break;
                        case 3: // Seasons
                            if (mnt.Seasons.Count <= 0 || mnt.Seasons[mnt.Seasons.Count - 1].IsDone) continue;
                            break;
                        default:
                            continue;
                    }
                    // Reached only through the break in cases 1 to 3, since every skip path uses
                    // continue to go to the next maintenance.
                    res++;
                }
                return res;
            }
        }


        #endregion

        #region Waybill


        /// <summary>
        /// Путевой лист с нужной датой 
        /// </summary>
        public Waybill GetWaybill(DateTime date, bool create)
        {
            // Finds the waybill for the calendar day of date, comparing by date only. If there is
            // none and create is set, it adds one to the cached list; otherwise it returns null.
            if (Waybills != null)
            {
                // Time of day is dropped, so 14:30 on some day becomes midnight of that day, and
                // the search needs a stored Date that is exactly that midnight.
                DateTime dt = date.Date;
                Waybill waybill = Waybills.Find(w => { return w.Date == dt; });
                if (waybill == null && create)
                {
                    // The new waybill goes into the cached list unsaved; the caller saves it.
                    waybill = Waybills.AddNew();
                    // The new waybill takes this link's UserId and DeviceId and the truncated
                    // date.
                    waybill.UserId = UserId;
                    waybill.DeviceId = DeviceId;
                    waybill.Date = dt;
                }

                // Returns the found or created waybill, or null when none exists and create is
                // false.
                return waybill;
            }
            return null;
        }
        #endregion

        #endregion

    }

}
