/*
 * Defines a two-column category table with an integer key and a name of up to 50 characters, and
 * its row type UserCategory. The table keeps itself in MemCash mode, builds its column list once,
 * and disables change logging.
 */
using System.Linq.Expressions;

using Dataset;
using System.Xml.Serialization;

namespace NortaTro
{
    public class CTableUserCategory : CTable<UserCategory, CDatabaseLantania>
    {
        #region Fields definition
        FieldDescription[] _fd;
        /// <summary>
        /// id is flagged InPrimaryKey, not Identity, so unlike the tables with identity keys its
        /// values have to be supplied when rows are created.
        /// </summary>
        public FieldDescription id = new FieldDescription(typeof(UserCategory), "id", "int", 0, FieldDescription.fieldProp.InPrimaryKey);
        public FieldDescription Name = new FieldDescription(typeof(UserCategory), "Name", "string", 50, FieldDescription.fieldProp.Empty);

        #endregion

        // ***********************************************
        // *                CONSTRUCTORS                 *
        // ***********************************************
        #region Constructors
        private CTableUserCategory() { ; }
        public CTableUserCategory(CDatabaseLantania db) : base(db) { IsChangesLog = false; }

        #endregion

        // ***********************************************
        // *                METHODS                      *
        // ***********************************************
        #region Methods
        public override FieldDescription[] GetFieldsDescription()
        {
            // Filled on the first call, and the same array is returned afterwards.
            if (_fd == null)
                _fd = new FieldDescription[] { id, Name };
            return _fd;
        }

        /// <summary>
        /// Режим кэширования таблицы
        /// </summary>
        public override CasheType GetCashType()
        {
            return CasheType.MemCash; // кэшируется в оперативной памяти будет лежать постоянно
        }
        #endregion
    }
    
    public class UserCategory : BObject
    {
        public UserCategory() { ; }
        public UserCategory(CTableUserCategory t) : base(t) { ; }

        /// <summary>
        /// id is a plain auto-property, not tracked through SetProperty.
        /// </summary>
        [XmlAttribute]
        public int id { get; set; }

        /// <summary>
        /// Name starts as an empty string rather than null.
        /// </summary>
        string _name = "";
        [XmlAttribute]
        public string Name
        {
            get { return _name; }
            set { SetProperty<string>(ref _name, value); }
        }

    }
}
