/*
 * Describes the Place table and the Place object that holds one row: a user id, an IP address
 * string, latitude and longitude as decimals, and a zoom level. CTablePlace lists these columns
 * for the Dataset base, turns change logging off and requests the MemCash cache type. Place stores
 * only the numeric UserId; its User property resolves the related user through the owning table's
 * parent CDatabaseLantania on each read.
 */
using System.Diagnostics.CodeAnalysis;

namespace NortaTro
{
    public class CTablePlace : Dataset.CTable<Place, CDatabaseLantania>
    {
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(Place), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        /// <summary>
        /// UserId is the one column here flagged UniqValue and ForeignKey; the other data columns
        /// carry only Empty.
        /// </summary>
        public Dataset.FieldDescription UserId = new Dataset.FieldDescription(typeof(Place), "UserId", "int", 0, (Dataset.FieldDescription.fieldProp.UniqValue | Dataset.FieldDescription.fieldProp.ForeignKey) );
        public Dataset.FieldDescription ipaddr = new Dataset.FieldDescription(typeof(Place), "ipaddr", "string", 20, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription lat = new Dataset.FieldDescription(typeof(Place), "lat", "decimal", 18, Dataset.FieldDescription.fieldProp.Empty );
        public Dataset.FieldDescription lng = new Dataset.FieldDescription(typeof(Place), "lng", "decimal", 18, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription zoom = new Dataset.FieldDescription(typeof(Place), "zoom", "int", 0, Dataset.FieldDescription.fieldProp.Empty);

        private CTablePlace() { }
        private Dataset.FieldDescription[] _fd;
        public CTablePlace(CDatabaseLantania db) : base(db) { this.IsChangesLog = false; }

         public override Dataset.FieldDescription[] GetFieldsDescription()
         { if (_fd == null) _fd = new Dataset.FieldDescription[] { id, UserId, ipaddr, lat, lng, zoom }; return _fd; }

         public override Dataset.CasheType GetCashType()
         { return Dataset.CasheType.MemCash; }
    }

    /// <summary>
    /// последнее место карты для пользователя
    /// </summary>
    public class Place : Dataset.BObject, Dataset.B1Object
    {
        private int _userId;
        private decimal _lat;
        private decimal _lng;
        private int _zoom;
        /// <summary>
        /// Starts empty rather than null; the numeric fields start at zero.
        /// </summary>
        private string _ipaddr = "";

        #region public fields
        [System.Xml.Serialization.XmlAttribute]
        public int id { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public int UserId { 
            get { return _userId; }
            set { this.SetProperty(ref _userId, value); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public User User
        {
            // Looks the user up afresh on every get, so the result follows the current UserId;
            // this needs the object to have been built with a table whose parent database is a
            // CDatabaseLantania.
            get { return (_table.parentDataBase as CDatabaseLantania).User.GetById(this._userId); }
            // Assigning null stores 0 in UserId; otherwise the user's id is copied through the
            // UserId setter and so through SetProperty.
            set { UserId = value == null ? 0 : value.id; }
        }
        [System.Xml.Serialization.XmlAttribute]
        public string ipaddr {
            get { return _ipaddr; }
            set { this.SetProperty(ref _ipaddr, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public decimal lat {
            get { return _lat; }
            set { this.SetProperty(ref _lat, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public decimal lng
        {
            get { return _lng; }
            set { this.SetProperty(ref _lng, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int zoom {
            get { return _zoom; }
            set { this.SetProperty(ref _zoom, value); }
        }
        #endregion public fields

        public Place() { }
        /// <summary>
        /// Passes the owning table to BObject, which supplies the _table that the User getter
        /// reads.
        /// </summary>
        public Place(CTablePlace t) : base(t) { }
    }
}
