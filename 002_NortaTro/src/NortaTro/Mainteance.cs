/*
 * Holds one Mainteance record for a device and user: creation readings, interval and alert spans,
 * and a TypeId that selects the active item list. TypeId 1 uses MainteanceMileage items, 2 uses
 * MainteanceMotoage items and 3 uses MainteanceSeason items. Each list loads lazily from the
 * parent database by this record's id, sorted by OrderNom, and is cached together with the
 * matching UserDevice. Most display properties read the last item of the active list to report its
 * pending date, remaining span or done state. Other properties turn TypeId into prefixes, column
 * titles and units for web pages, and the name helpers return an empty string when a link is
 * missing.
 */
using System.Drawing;
using Dataset;
using System;
using System.Xml.Serialization;

namespace NortaTro
{
    public class Mainteance : BObject, B1Object
    {
        private int _typeId = 0;
        private int _deviceId = 0;
        private int _userId = 0;
        private bool _isDone = false;
        private int _alertCount = 0;
        /// <summary>
        /// Relapse starts at 1, while the other counters start at 0.
        /// </summary>
        private int _relapse = 1;
        private int _relapseCount = 0;
        /// <summary>
        /// Defaults to DateTime.Now, local time, taken when the object is constructed.
        /// </summary>
        private DateTime _creationDate = DateTime.Now;
        private int _creationMileage = 0;
        private int _creationMotoage = 0;
        private int _spanDays = 0;
        private int _spanMileage = 0;
        private int _spanMotoage = 0;
        private string _name = "";
        private string _text = "";
        private int _alertSpanDays = 0;
        private int _alertSpanMileage = 0;
        private int _alertSpanMotoage = 0;
        private int _patternId = 0;
    
        public Mainteance()
        {
        }

        /// <summary>
        /// The navigation and list getters below reach the database through _table.parentDataBase.
        /// </summary>
        public Mainteance(CTableMainteance t) : base(t) { }
        
        [XmlAttribute]
        public int id { get; set; }
        
        [XmlAttribute]
        public int TypeId
        {
            get { return _typeId; }
            set { SetProperty(ref _typeId, value); }
        }

        [XmlIgnore]
        public MainteanceType Type
        {
            // Type is looked up on every read. The setter stores only the key, with null stored as
            // 0.
            get { return ((CDatabaseLantania)_table.parentDataBase).MainteanceType.GetById(_typeId); }
            set { TypeId = (value == null) ? 0 : value.id; }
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
            get { return ((CDatabaseLantania)_table.parentDataBase).Device.GetById(_deviceId); }
            set { DeviceId = (value == null) ? 0 : value.id; }
        }
        
        [XmlAttribute]
        public int UserId
        {
            get { return _userId; }
            set { SetProperty(ref _userId, value); }
        }
        
        [XmlIgnore]
        public User User
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_userId); }
            set { UserId = (value == null) ? 0 : value.id; }
        }
        
        [XmlAttribute]
        public bool IsDone
        {
            get { return _isDone; }
            set { SetProperty(ref _isDone, value); }
        }

        [XmlAttribute]
        public int AlertCount
        {
            get { return _alertCount; }
            set { SetProperty(ref _alertCount, value); }
        }

        [XmlAttribute]
        public int Relapse
        {
            get { return _relapse; }
            set { SetProperty(ref _relapse, value); }
        }

        [XmlAttribute]
        public int RelapseCount
        {
            get { return _relapseCount; }
            set { SetProperty(ref _relapseCount, value); }
        }

        [XmlAttribute]
        public DateTime CreationDate
        {
            get { return _creationDate; }
            set { SetProperty(ref _creationDate, value); }
        }
        
        [XmlAttribute]
        public int CreationMileage
        {
            get { return _creationMileage; }
            set { SetProperty(ref _creationMileage, value); }
        }
        
        [XmlAttribute]
        public int CreationMotoage
        {
            get { return _creationMotoage; }
            set { SetProperty(ref _creationMotoage, value); }
        }
        
        [XmlAttribute]
        public int SpanDays
        {
            get { return _spanDays; }
            set { SetProperty(ref _spanDays, value); }
        }
        
        [XmlAttribute]
        public int SpanMileage
        {
            get { return _spanMileage; }
            set { SetProperty(ref _spanMileage, value); }
        }
        
        [XmlAttribute]
        public int SpanMotoage
        {
            get { return _spanMotoage; }
            set { SetProperty(ref _spanMotoage, value); }
        }
        
        [XmlAttribute]
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }
        
        [XmlAttribute]
        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }
        
        [XmlAttribute]
        public int AlertSpanDays
        {
            get { return _alertSpanDays; }
            set { SetProperty(ref _alertSpanDays, value); }
        }
        
        [XmlAttribute]
        public int AlertSpanMileage
        {
            get { return _alertSpanMileage; }
            set { SetProperty(ref _alertSpanMileage, value); }
        }
        
        [XmlAttribute]
        public int AlertSpanMotoage
        {
            get { return _alertSpanMotoage; }
            set { SetProperty(ref _alertSpanMotoage, value); }
        }
        
        [XmlAttribute]
        public int PatternId
        {
            get { return _patternId; }
            set { SetProperty(ref _patternId, value); }
        }

        [XmlIgnore]
        public MainteancePattern Pattern
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).MainteancePattern.GetById(_patternId); }
            set { PatternId = (value == null) ? 0 : value.id; }
        }

        /// <summary>
        /// Pattern is resolved twice when it exists. An empty string covers both a zero and an
        /// unresolved PatternId.
        /// </summary>
        public string PatternName
        {
            get 
            {
                if (Pattern != null)
                    return Pattern.Name;
                return "";
            }
        }

        public string UserName
        {
            get 
            {
                if (User != null)
                    return User.username;
                return "";
            }
        }

        public string TypeName
        {
            get 
            {
                if (Type != null)
                    return Type.Name;
                return "";
            }
        }

        public string DeviceOwner
        {
            get
            {
                if (Device != null)
                    return Device.UserName;
                return "";
            }
        }

        public string DeviceName
        {
            get
            {
                if (Device != null)
                    return Device.Name;
                return "";
            }
        }

        public string DeviceComment
        {
            get
            {
                if (Device != null)
                    return Device.Comment;
                return "";
            }
        }
        public string DeviceMarka
        {
            get
            {
                if (Device != null)
                    return Device.Marka;
                return "";
            }
        }
        public string DeviceGosNum
        {
            get
            {
                if (Device != null)
                    return Device.GosNum;
                return "";
            }
        }        
        /// <summary>
        /// Picks the list by TypeId and returns the last item's PassageDate only while that item is
        /// not done. An empty list, a finished last item or any other TypeId gives null. For
        /// example, with TypeId 2, three motoages and the third not done, the result is the third
        /// item's PassageDate.
        /// </summary>
        public DateTime? PassageDate
        {
            get
            {
                switch(TypeId)
                {
                    case 1:
                        if (Mileages.Count > 0 && !Mileages[Mileages.Count - 1].IsDone)
                            return Mileages[Mileages.Count - 1].PassageDate;
                        break;
                    case 2:
                        if (Motoages.Count > 0 && !Motoages[Motoages.Count - 1].IsDone)
                            return Motoages[Motoages.Count - 1].PassageDate;
                        break;
                    case 3:
                        if (Seasons.Count > 0 && !Seasons[Seasons.Count - 1].IsDone)
                            return Seasons[Seasons.Count - 1].PassageDate;
                        break;
                }
                return null;
            }
        }
        
        /// <summary>
        /// The icon comes through UserDevice, so reading it can trigger the UserDevice query.
        /// </summary>
        public Image DeviceIcon
        {
            get
            {
                if (UserDevice != null)
                    return UserDevice.DeviceIcon;
                return null;
            }
        }

        private UserDevice _userDevice = null;
        /// <summary>
        /// Caches only a found object. A null result from GetObjectByExpr leaves _userDevice null,
        /// so the query runs again on the next read, and a found object is kept even if UserId or
        /// DeviceId change later.
        /// </summary>
        public UserDevice UserDevice 
        { 
            get
            {
                if (_userDevice == null) 
                {
                    // The lambda captures these locals, so the filter uses the ids as they are at
                    // this moment.
                    int u_id = UserId;
                    int d_id = DeviceId;
                    _userDevice = ((CDatabaseLantania)_table.parentDataBase).UserDevice.GetObjectByExpr(ud => ud.UserId == u_id && ud.DeviceId == d_id);
                }
                return _userDevice;
            }
        }

        private SortList<MainteanceMileage> _mileages = null;
        public SortList<MainteanceMileage> Mileages
        {
            get
            {
                // Loads only for a stored record (id > 0) of TypeId 1, sorted by OrderNom, so
                // "last" in the properties below means last in OrderNom order. The result is
                // cached for the object's lifetime, so reading Mileages before id or TypeId is set
                // keeps an empty list on later reads.
                if (_mileages == null && id > 0 && TypeId == 1)
                {
                    int m_id = id;
                    _mileages =  ((CDatabaseLantania)_table.parentDataBase).MainteanceMileage.GetObjectListByExpr(mm => mm.MainteanceId == m_id, "OrderNom");
                }

                if (_mileages == null)
                    _mileages = new SortList<MainteanceMileage>(((CDatabaseLantania)_table.parentDataBase).MainteanceMileage);

                return _mileages;
            }
        }

        /// <summary>
        /// Scans in OrderNom order and returns the first match, or null. For a record whose TypeId
        /// is not 1 the list is empty, so the result is null.
        /// </summary>
        public MainteanceMileage GetMainteanceMileageByOrderNom(int nom)
        {
            foreach (MainteanceMileage _mm in Mileages)
            {
                if (_mm.OrderNom == nom)
                             return _mm;
            }
            return null;
        }

        private SortList<MainteanceMotoage> _motoages = null;
        public SortList<MainteanceMotoage> Motoages
        {
            get
            {
                // Same load-and-cache rule as Mileages, but only for TypeId 2.
                if (_motoages == null && id > 0 && TypeId == 2)
                {
                    int m_id = id;
                    _motoages =  ((CDatabaseLantania)_table.parentDataBase).MainteanceMotoage.GetObjectListByExpr(mm => mm.MainteanceId == m_id, "OrderNom");
                }

                if (_motoages == null)
                    _motoages = new SortList<MainteanceMotoage>(((CDatabaseLantania)_table.parentDataBase).MainteanceMotoage);

                return _motoages;
            }
        }

        /// <summary>
        /// Returns the first motoage with a matching OrderNom, or null.
        /// </summary>
        public MainteanceMotoage GetMainteanceMotoageByOrderNom(int nom)
        {
            foreach (MainteanceMotoage _mm in Motoages)
            {
                if (_mm.OrderNom == nom)
                    return _mm;
            }
            return null;
        }

        private SortList<MainteanceSeason> _season = null;
        public SortList<MainteanceSeason> Seasons
        {
            get
            {
                // Same load-and-cache rule as Mileages, but only for TypeId 3.
                if (_season == null && id > 0 && TypeId == 3)
                {
                    int m_id = id;
                    _season =  ((CDatabaseLantania)_table.parentDataBase).MainteanceSeason.GetObjectListByExpr(mm => mm.MainteanceId == m_id, "OrderNom");
                }

                if (_season == null)
                    _season = new SortList<MainteanceSeason>(((CDatabaseLantania)_table.parentDataBase).MainteanceSeason);

                return _season;
            }
        }

        /// <summary>
        /// Returns the first season with a matching OrderNom, or null.
        /// </summary>
        public MainteanceSeason GetMainteanceSeasonByOrderNom(int nom)
        {
            foreach (MainteanceSeason _mm in Seasons)
            {
                if (_mm.OrderNom == nom)
                    return _mm;
            }
            return null;
        }

        public bool IsAnyDone
        {
            get
            {
                // True whenever IsDone is set. Otherwise, for TypeId 1 to 3 the result is true
                // when the active list is empty or its last item is done, and false only while
                // that last item is pending. Other TypeIds give false. For example, with IsDone
                // false, TypeId 3 and no seasons, the result is true.
                bool _isAnyDone = IsDone;
                if (!_isAnyDone)
                {
                    if (TypeId == 1)
                    {
                        return Mileages.Count <= 0 || Mileages[Mileages.Count - 1].IsDone;
                    }
                    else if (TypeId == 2)
                    {
                        return Motoages.Count <= 0 || Motoages[Motoages.Count - 1].IsDone;
                    }
                    else if (TypeId == 3)
                    { 
                        return Seasons.Count <= 0 || Seasons[Seasons.Count - 1].IsDone;
                    }
                }
                return _isAnyDone;
            }
        }

        public string WebPrefix
        {
            get
            {
                string res = string.Empty;
                // Three-letter prefix per TypeId, and an empty string for any other value.
                if (TypeId == 1) res = "Mlg";
                else if (TypeId == 2) res = "Mtg";
                else if (TypeId == 3) res = "Ssn";
                return res; 
            }
        }

        public int ItemsCount
        {
            get
            {
                // Counts the active list, which triggers its lazy load. Any other TypeId gives 0.
                int res = 0;
                if (TypeId == 1)
                {
                    res = Mileages.Count;
                }
                else if (TypeId == 2)
                {
                    res = Motoages.Count;
                }
                else if (TypeId == 3)
                {
                    res = Seasons.Count;
                }
                return res;
            }
        }

        public string WebColTitle1
        {
            get
            {
                // Column heading text for TypeId 1 to 3, and empty otherwise. WebColTitle2 follows
                // the same pattern.
                string res = string.Empty;
                if (TypeId == 1)
                {
                    res = "Ожидаемый пробег (км)";
                }
                else if (TypeId == 2)
                {
                    res = "Ожидаемая наработка (м.час)";
                }
                else if (TypeId == 3)
                {
                    res = "Ожидаемая дата";
                }
                return res;
            }
        }

        public string WebColTitle2
        {
            get
            {
                string res = string.Empty;
                if (TypeId == 1)
                {
                    res = "Выполнено при пробеге (км)";
                }
                else if (TypeId == 2)
                {
                    res = "Выполнено при наработке (м.час)";
                }
                else if (TypeId == 3)
                {
                    res = "Дата выполнения";
                }
                return res;
            }
        }

        public string TuneRowDoneClass
        {
            get
            {
                string res = string.Empty;
                if (IsDone)
                {
                    // The leading space lets the result be appended to an existing class list. For
                    // example, a done record with DeviceId 42 gives " TuneRowDone42", and a record
                    // that is not done gives an empty string.
                    res = " TuneRowDone" + DeviceId.ToString();
                }
                return res;
            }
        }

        public string MeasureTitle
        {
            get
            {
                // Unit label per TypeId, matching the values SpanCommon produces. Any other TypeId
                // gives an empty string.
                string res = string.Empty;
                if (TypeId == 1)
                    res = "км";
                else if (TypeId == 2)
                    res = "м.час";
                else if (TypeId == 3)
                    res = "дней";

                return res;
            }
        }

        public string SpanCommon
        {
            get
            {
                string res = string.Empty;

                if (TypeId == 1)
                {
                    // Integer division truncates: a SpanMileage of 15500 gives "15", and a
                    // SpanMotoage of 7000 gives "1" after division by 3600. TypeId 3 shows
                    // SpanDays unchanged.
                    int _v = SpanMileage / 1000;
                    res = _v.ToString();
                }
                else if (TypeId == 2)
                {
                    int _v = SpanMotoage / 3600;
                    res = _v.ToString();
                }
                else if (TypeId == 3)
                {
                    res = SpanDays.ToString();
                }

                return res;
            }
        }

        public string SpanLastMainteance
        {
            get
            {
                string res = string.Empty;

                // Shows the pending last item's own span value (SpanMileageKm, SpanMotoageHH or
                // SpanDays). The result is empty when the list is empty or its last item is done.
                if (TypeId == 1)
                {
                    if (Mileages.Count > 0 && !Mileages[Mileages.Count - 1].IsDone)
                        res = Mileages[Mileages.Count - 1].SpanMileageKm.ToString();
                }
                else if (TypeId == 2)
                {
                    if (Motoages.Count > 0 && !Motoages[Motoages.Count - 1].IsDone)
                        res = Motoages[Motoages.Count - 1].SpanMotoageHH.ToString();
                }
                else if (TypeId == 3)
                {
                    if (Seasons.Count > 0 && !Seasons[Seasons.Count - 1].IsDone)
                        res = Seasons[Seasons.Count - 1].SpanDays.ToString();
                }

                return res;
            }
        }

        public string IsDoneCheckboxState
        {
            get
            {
                // The spaces on both sides let the text be placed directly inside markup.
                if (IsDone) return " checked ";
                return " unchecked ";
            }
        }

        public bool IsEmpty
        {
            get
            {
                // Any TypeId outside 1 to 3 counts as empty without touching a list.
                if (TypeId == 1)
                    return Mileages.Count <= 0;
                else if (TypeId == 2)
                    return Motoages.Count <= 0;
                else if (TypeId == 3)
                    return Seasons.Count <= 0;
                return true;
            }
        }

        public int LastItemId
        {
            get
            {
                // Takes the last item's id whether or not that item is done. The result is 0 when
                // the list is empty or the TypeId is not 1 to 3.
                int res = 0;
                if (TypeId == 1)
                {
                    if (Mileages.Count > 0)
                        res = Mileages[Mileages.Count - 1].id;
                }
                else if (TypeId == 2)
                {
                    if (Motoages.Count > 0)
                        res = Motoages[Motoages.Count - 1].id;
                }
                else if (TypeId == 3)
                {
                    if (Seasons.Count > 0)
                        res = Seasons[Seasons.Count - 1].id;
                }

                return res;
            }
        }
    }
}
