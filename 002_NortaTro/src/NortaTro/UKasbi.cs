/*
 * Pairs a table definition with its row type: CTableUKasbi lists one FieldDescription per UKasbi
 * property, and UKasbi keeps each value in a private field written through the inherited
 * SetProperty. A table built with a database hands its rows their _table, and the Trak property
 * uses it to reach the database's Trak table. The schema array is built lazily on the first
 * GetFieldsDescription call and reused afterwards. Change logging is switched off for this table
 * in its public constructor.
 */
using System;
using System.Linq.Expressions;
using System.Xml.Serialization;

using Dataset;

namespace NortaTro
{
    #region ***************************************    PRIVATE CLASSES   **********************************************

    /// <summary>
    /// Таблица сообщений(квитированных) от объекта
    /// </summary>
    public class CTableUKasbi : CTable<UKasbi, CDatabaseLantania>
    {
        // ***********************************************
        // *                    FIELDS                   *
        // ***********************************************
        #region Fields definition
        FieldDescription[] _fd;
        /// <summary>
        /// Only id carries the Identity flag; every other column here is marked Empty, and TraksId
        /// alone also adds Nullable.
        /// </summary>
        public FieldDescription id = new FieldDescription(typeof(UKasbi), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public FieldDescription Nom = new FieldDescription(typeof(UKasbi), "Nom", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription ptype = new FieldDescription(typeof(UKasbi), "ptype", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Dat1 = new FieldDescription(typeof(UKasbi), "Dat1", "DateTime", 0, FieldDescription.fieldProp.Empty);
        /// <summary>
        /// Declared Nullable while the UKasbi property is a plain int, so on the object side a
        /// missing Trak is represented by 0, which is what the Trak setter writes for null.
        /// </summary>
        public FieldDescription TraksId = new FieldDescription(typeof(UKasbi), "TraksId", "int", 0, FieldDescription.fieldProp.Nullable | FieldDescription.fieldProp.Empty);
        public FieldDescription DeviceId = new FieldDescription(typeof(UKasbi), "DeviceId", "int", 0, FieldDescription.fieldProp.Empty);

        public FieldDescription Time1 = new FieldDescription(typeof(UKasbi), "Time1", "DateTime", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription TimeGps = new FieldDescription(typeof(UKasbi), "TimeGps", "DateTime", 0, FieldDescription.fieldProp.Empty);
        /// <summary>
        /// Lat, Lng, Speed and Probeg are the decimal columns, each declared with 18 in the size
        /// slot that int and DateTime columns leave at 0.
        /// </summary>
        public FieldDescription Lat = new FieldDescription(typeof(UKasbi), "Lat", "decimal", 18, FieldDescription.fieldProp.Empty);
        public FieldDescription Lng = new FieldDescription(typeof(UKasbi), "Lng", "decimal", 18, FieldDescription.fieldProp.Empty);
        public FieldDescription Speed = new FieldDescription(typeof(UKasbi), "Speed", "decimal", 18, FieldDescription.fieldProp.Empty);
        public FieldDescription Angle = new FieldDescription(typeof(UKasbi), "Angle", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Probeg = new FieldDescription(typeof(UKasbi), "Probeg", "decimal", 18, FieldDescription.fieldProp.Empty);
        public FieldDescription Status = new FieldDescription(typeof(UKasbi), "Status", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Ua1 = new FieldDescription(typeof(UKasbi), "Ua1", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Ua2 = new FieldDescription(typeof(UKasbi), "Ua2", "int", 0, FieldDescription.fieldProp.Empty);

        public FieldDescription Ua3 = new FieldDescription(typeof(UKasbi), "Ua3", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Ua4 = new FieldDescription(typeof(UKasbi), "Ua4", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Work = new FieldDescription(typeof(UKasbi), "Work", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Odometr = new FieldDescription(typeof(UKasbi), "Odometr", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Event = new FieldDescription(typeof(UKasbi), "Event", "int", 0, FieldDescription.fieldProp.Empty);
        #endregion

        // ***********************************************
        // *                CONSTRUCTORS                 *
        // ***********************************************
        #region Constructors
        private CTableUKasbi() { ; }
        /// <summary>
        /// The only public constructor; it ties the table to a database and sets IsChangesLog to
        /// false for this table.
        /// </summary>
        public CTableUKasbi(CDatabaseLantania db) : base(db) { IsChangesLog = false; }

        #endregion

        // ***********************************************
        // *                METHODS                      *
        // ***********************************************
        #region Methods
        public override FieldDescription[] GetFieldsDescription()
        {
            // The array is created once and cached in _fd, so every later call returns the same
            // instance; adding a column means both declaring a FieldDescription above and
            // appending it to this list.
            if (_fd == null)
                _fd = new FieldDescription[] {
                    id, Nom, ptype,Dat1, TraksId, DeviceId, Time1, TimeGps, Lat, Lng, Speed, Angle, Probeg, Status, Ua1, Ua2, Ua3,Ua4, Work, Odometr, Event};
            return _fd;
        }
        #endregion

    }
    #endregion

    #region ***************************************    CLASSES   ******************************************************
    /// <summary>
    /// Событие ТК Касби
    /// </summary>
    public class UKasbi : BObject, B1Object
    {
        /// <summary>
        /// Parameterless form, which XmlSerializer needs to create instances.
        /// </summary>
        public UKasbi() { ; }
        /// <summary>
        /// Binds the row to its table through the base constructor; the Trak getter relies on that
        /// table's parentDataBase being a CDatabaseLantania, since it casts without checking.
        /// </summary>
        public UKasbi(CTableUKasbi t) : base(t) { ; }


        /// <summary>
        /// Unlike the other properties, id is a plain auto-property and does not pass through
        /// SetProperty.
        /// </summary>
        [XmlAttribute]
        public int id { get; set; }

        int _nom;
        [XmlAttribute]
        public int Nom
        {
            get { return _nom; }
            set { SetProperty<int>(ref _nom, value); }
        }

        int _ptype;
        [XmlAttribute]
        public int ptype
        {
            get { return _ptype; }
            set { SetProperty<int>(ref _ptype, value); }
        }

        /// <summary>
        /// DateTime fields start at DateTime.Now taken when the object is constructed, so a new row
        /// carries its creation moment until a real value is assigned.
        /// </summary>
        DateTime _dat1 = DateTime.Now;
        [XmlAttribute]
        public DateTime Dat1
        {
            get { return _dat1; }
            set { SetProperty<DateTime>(ref _dat1, value); }
        }

        int _traksId;
        [XmlAttribute]
        public int TraksId
        {
            get { return _traksId; }
            set { SetProperty<int>(ref _traksId, value); }
        }
        /// <summary>
        /// Navigation helper excluded from XML; only TraksId is serialized.
        /// </summary>
        [XmlIgnore]
        public Trak Trak
        {
            // Looks the Trak up by id on every read rather than caching it, so it reflects the
            // current TraksId.
            get { return ((CDatabaseLantania)_table.parentDataBase).Trak.GetById(_traksId); }
            // Assigning null stores 0; otherwise the Trak's id is stored through TraksId, so the
            // change goes through SetProperty like a direct id write.
            set { TraksId = value == null ? 0 : value.id; }
        }

        int _deviceId;
        [XmlAttribute]
        public int DeviceId
        {
            get { return _deviceId; }
            set { SetProperty<int>(ref _deviceId, value); }
        }

        /// <summary>
        /// Time1 and TimeGps use the same construction-time default as Dat1.
        /// </summary>
        DateTime _time1 = DateTime.Now;
        [XmlAttribute]
        public DateTime Time1
        {
            get { return _time1; }
            set { SetProperty<DateTime>(ref _time1, value); }
        }

        DateTime _timeGps = DateTime.Now;
        [XmlAttribute]
        public DateTime TimeGps
        {
            get { return _timeGps; }
            set { SetProperty<DateTime>(ref _timeGps, value); }
        }

        decimal _lat;
        [XmlAttribute]
        public decimal Lat
        {
            get { return _lat; }
            set { SetProperty<decimal>(ref _lat, value); }
        }
        
        decimal _lng;
        [XmlAttribute]
        public decimal Lng
        {
            get { return _lng; }
            set { SetProperty<decimal>(ref _lng, value); }
        }
        
        decimal _speed;
        [XmlAttribute]
        public decimal Speed
        {
            get { return _speed; }
            set { SetProperty<decimal>(ref _speed, value); }
        }
        
        int _angle;
        [XmlAttribute]
        public int Angle
        {
            get { return _angle; }
            set { SetProperty<int>(ref _angle, value); }
        }

        decimal _probeg;
        [XmlAttribute]
        public decimal Probeg
        {
            get { return _probeg; }
            set { SetProperty<decimal>(ref _probeg, value); }
        }
        
        int _status;
        [XmlAttribute]
        public int Status
        {
            get { return _status; }
            set { SetProperty<int>(ref _status, value); }
        }
        
        /// <summary>
        /// Ua1 to Ua4, Work, Odometr and Event are plain int values starting at 0, each written
        /// through SetProperty like the fields above.
        /// </summary>
        int _ua1;
        [XmlAttribute]
        public int Ua1
        {
            get { return _ua1; }
            set { SetProperty<int>(ref _ua1, value); }
        }
        
        int _ua2;
        [XmlAttribute]
        public int Ua2
        {
            get { return _ua2; }
            set { SetProperty<int>(ref _ua2, value); }
        }

        int _ua3;
        [XmlAttribute]
        public int Ua3
        {
            get { return _ua3; }
            set { SetProperty<int>(ref _ua3, value); }
        }

        int _ua4;
        [XmlAttribute]
        public int Ua4
        {
            get { return _ua4; }
            set { SetProperty<int>(ref _ua4, value); }
        }

        int _work;
        [XmlAttribute]
        public int Work
        {
            get { return _work; }
            set { SetProperty<int>(ref _work, value); }
        }

        int _odometr;
        [XmlAttribute]
        public int Odometr
        {
            get { return _odometr; }
            set { SetProperty<int>(ref _odometr, value); }
        }

        int _event;
        [XmlAttribute]
        public int Event
        {
            get { return _event; }
            set { SetProperty<int>(ref _event, value); }
        }

    }
    #endregion
}
