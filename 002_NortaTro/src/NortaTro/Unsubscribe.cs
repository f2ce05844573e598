/*
 * Describes a three-column table of email entries with an identity id and a DateTime, plus the
 * Unsubscribe row type that holds them. The table builds its column array once on first request
 * and disables change logging in its constructor; the row writes Email and Dat1 through
 * SetProperty and defaults them to an empty string and the construction time.
 */
using System;

using Dataset;
using System.Xml.Serialization;

namespace NortaTro
{
    // ***********************************************
    // *                      TABLE                  *
    // ***********************************************
    public class CTableUnsubscribe : CTable<Unsubscribe, CDatabaseLantania>
    {
        #region Fields definition
        /// <summary>
        /// Cache for GetFieldsDescription; null until the first call.
        /// </summary>
        FieldDescription[] _fd;
        public FieldDescription id = new FieldDescription(typeof(Unsubscribe), "id", "int", 0, FieldDescription.fieldProp.Identity);
        /// <summary>
        /// Email is a string column sized 128, while the object field starts as an empty string
        /// rather than null.
        /// </summary>
        public FieldDescription Email = new FieldDescription(typeof(Unsubscribe), "Email", "string", 128, FieldDescription.fieldProp.Empty);
        public FieldDescription Dat1 = new FieldDescription(typeof(Unsubscribe), "Dat1", "DateTime", 0, FieldDescription.fieldProp.Empty);
        #endregion

        // ***********************************************
        // *                CONSTRUCTORS                 *
        // ***********************************************
        #region Constructors

        private CTableUnsubscribe() { ; }
        public CTableUnsubscribe(CDatabaseLantania db) : base(db) { IsChangesLog = false; }

        #endregion

        // ***********************************************
        // *                METHODS                      *
        // ***********************************************
        #region Methods
        public override FieldDescription[] GetFieldsDescription()
        {
            // Creates the array only on the first call and returns the same instance afterwards.
            if (_fd == null)
                _fd = new FieldDescription[] { id, Email, Dat1 };
            return _fd;
        }
        #endregion
    }

    // ***********************************************
    // *                      OBJECT                 *
    // ***********************************************
    public class Unsubscribe : BObject, B1Object
    {
        public Unsubscribe() { ; }
        public Unsubscribe(CTableUnsubscribe t) : base(t) { ; }

        /// <summary>
        /// A plain auto-property; only Email and Dat1 are written through SetProperty.
        /// </summary>
        [XmlAttribute]
        public int id { get; set; }
        
        string _email = "";
        [XmlAttribute]
        public string Email
        {
            get { return _email; }
            set { SetProperty<string>(ref _email, value); }
        }
        
        DateTime _dat1 = DateTime.Now;
        [XmlAttribute]
        public DateTime Dat1
        {
            get { return _dat1; }
            set { SetProperty<DateTime>(ref _dat1, value); }
        }
    }
}
