/*
 * Defines the table schema and row type for text messages tied to a device: CTableUmessage lists
 * eight columns and reports NowCash as its cache mode, while Umessage stores each value through
 * SetProperty and resolves its optional Trak through the owning database. The column array is
 * built on first request and reused. Change logging is disabled in the table's public constructor.
 */
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System;

using Dataset;

namespace NortaTro
{
    #region ***************************************    PRIVATE CLASSES   **********************************************

    /// <summary>
    /// Таблица сообщений от объекта
    /// </summary>
    public class CTableUmessage : CTable<Umessage, CDatabaseLantania>
    {
        // ***********************************************
        // *                    FIELDS                   *
        // ***********************************************
        #region Fields definition
        FieldDescription[] _fd;
        /// <summary>
        /// id is the Identity column; the rest are marked Empty, with TraksId also Nullable.
        /// </summary>
        public FieldDescription id = new FieldDescription(typeof(Umessage), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public FieldDescription DeviceId = new FieldDescription(typeof(Umessage), "DeviceId", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription DatIn = new FieldDescription(typeof(Umessage), "DatIn", "DateTime", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription UTime = new FieldDescription(typeof(Umessage), "UTime", "DateTime", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Nom = new FieldDescription(typeof(Umessage), "Nom", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription UNom = new FieldDescription(typeof(Umessage), "UNom", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription TraksId = new FieldDescription(typeof(Umessage), "TraksId", "int", 0, FieldDescription.fieldProp.Nullable | FieldDescription.fieldProp.Empty);
        /// <summary>
        /// Msg is the only string column and is declared with a size of 2000; the Umessage field
        /// starts as an empty string rather than null.
        /// </summary>
        public FieldDescription Msg = new FieldDescription(typeof(Umessage), "Msg", "string", 2000, FieldDescription.fieldProp.Empty);
        #endregion

        // ***********************************************
        // *                CONSTRUCTORS                 *
        // ***********************************************
        #region Constructors
        private CTableUmessage() { ; }
        /// <summary>
        /// Sets IsChangesLog to false for every table created through this constructor.
        /// </summary>
        public CTableUmessage(CDatabaseLantania db) : base(db) { IsChangesLog = false; }

        #endregion

        // ***********************************************
        // *                METHODS                      *
        // ***********************************************
        #region Methods
        public override FieldDescription[] GetFieldsDescription()
        {
            // Built once and cached in _fd, so every later call returns the same array instance.
            if (_fd == null)
                _fd = new FieldDescription[] {
                    id, DeviceId, DatIn, UTime, Nom, UNom, TraksId, Msg};
            return _fd;
        }
        /// <summary>
        /// Unlike CTableUKasbi, this table overrides the cache mode and returns NowCash.
        /// </summary>
        public override CasheType GetCashType()
        {
            return CasheType.NowCash;
        }
        #endregion

    }
    #endregion

    #region ***************************************    CLASSES   ******************************************************
    /// <summary>
    /// Сообщение от объекта
    /// </summary>
    public class Umessage : BObject, B1Object
    {

        /// <summary>
        /// Parameterless form for XmlSerializer, which needs one to create instances.
        /// </summary>
        public Umessage() { ; }
        /// <summary>
        /// Binds the row to its table; Trak needs that table's parentDataBase to be a
        /// CDatabaseLantania.
        /// </summary>
        public Umessage(CTableUmessage t) : base(t) { ; }


        [XmlAttribute]
        public int id { get; set; }

        int _deviceId;
        [XmlAttribute]
        public int DeviceId
        {
            get { return _deviceId; }
            set { SetProperty<int>(ref _deviceId, value); }
        }
        
        /// <summary>
        /// DatIn and UTime both default to DateTime.Now at construction.
        /// </summary>
        DateTime _datIn = DateTime.Now;
        [XmlAttribute]
        public DateTime DatIn
        {
            get { return _datIn; }
            set { SetProperty<DateTime>(ref _datIn, value); }
        }
        
        DateTime _uTime = DateTime.Now;
        [XmlAttribute]
        public DateTime UTime
        {
            get { return _uTime; }
            set { SetProperty<DateTime>(ref _uTime, value); }
        }

        int _nom;
        [XmlAttribute]
        public int Nom
        {
            get { return _nom; }
            set { SetProperty<int>(ref _nom, value); }
        }

        int _uNom;
        [XmlAttribute]
        public int UNom
        {
            get { return _uNom; }
            set { SetProperty<int>(ref _uNom, value); }
        }

        int _traksId;
        [XmlAttribute]
        public int TraksId
        {
            get { return _traksId; }
            set { SetProperty<int>(ref _traksId, value); }
        }
        [XmlIgnore]
        public Trak Trak
        {
            // Resolves the Trak by TraksId on each read; no reference is cached.
            get { return ((CDatabaseLantania)_table.parentDataBase).Trak.GetById(_traksId); }
            // Null stores 0 in TraksId; any other Trak stores its id.
            set { TraksId = value == null ? 0 : value.id; }
        }

        /// <summary>
        /// Starts as an empty string so a new message has a non-null Msg even before it is set.
        /// </summary>
        string _msg = "";
        [XmlAttribute]
        public string Msg
        {
            get { return _msg; }
            set { SetProperty<string>(ref _msg, value); }
        }

    }
    #endregion
}
