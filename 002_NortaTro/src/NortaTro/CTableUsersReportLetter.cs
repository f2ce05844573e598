/*
 * Describes the columns of report-letter records and holds the values of one such record.
 * CTableUsersReportLetter lists the property name, type name, length and flag of each column.
 * UsersReportLetter carries the values of one record, and each of its settable properties except
 * id goes through SetProperty of the base type. User and UserName find the owning user by UserId
 * through the parent database of the record's table. The table builds its field array on the first
 * request and hands out that same array afterwards.
 */
namespace NortaTro {
    using System;
    using Dataset;

    public class CTableUsersReportLetter : CTable<UsersReportLetter, CDatabaseLantania> {
        FieldDescription[] _fd;

        /// <summary>
        /// Each descriptor names a UsersReportLetter property, its type as text, a length and a
        /// flag; a nonzero length appears only for the two strings, 128 for Subject and 2048 for
        /// Text.
        /// </summary>
        public FieldDescription id = new FieldDescription(
          typeof(UsersReportLetter), "id", "int", 0, FieldDescription.fieldProp.Identity);

        public FieldDescription UserId = new FieldDescription(
          typeof(UsersReportLetter), "UserId", "int", 0, FieldDescription.fieldProp.ForeignKey);

        public FieldDescription Subject = new FieldDescription(
          typeof(UsersReportLetter), "Subject", "string", 128, FieldDescription.fieldProp.Nullable);

        public FieldDescription Text = new FieldDescription(
          typeof(UsersReportLetter), "Text", "string", 2048, FieldDescription.fieldProp.Nullable);

        public FieldDescription OrderDate = new FieldDescription(
          typeof(UsersReportLetter), "OrderDate", "DateTime", 0, FieldDescription.fieldProp.Empty);

        /// <summary>
        /// The two nullable dates carry the Nullable flag and the type name "DateTime?", while
        /// OrderDate and ReportMonth are plain DateTime with the Empty flag.
        /// </summary>
        public FieldDescription SentDate = new FieldDescription(
          typeof(UsersReportLetter), "SentDate", "DateTime?", 0, FieldDescription.fieldProp.Nullable);

        public FieldDescription BuiltDate = new FieldDescription(
          typeof(UsersReportLetter), "BuiltDate", "DateTime?", 0, FieldDescription.fieldProp.Nullable);

        public FieldDescription ReportMonth = new FieldDescription(
          typeof(UsersReportLetter), "ReportMonth", "DateTime", 0, FieldDescription.fieldProp.Empty);


        /// <summary>
        /// Private, so code outside this class can only create the table with a database.
        /// </summary>
        private CTableUsersReportLetter() { }

        public CTableUsersReportLetter(CDatabaseLantania db)
          : base(db) {
            IsChangesLog = false;
        }

        /// <summary>
        /// Built on the first call and cached in _fd, so every caller receives the same array
        /// instance and any change to its contents is seen by later calls.
        /// </summary>
        public override FieldDescription[] GetFieldsDescription() {
            if(_fd == null) {
                _fd = new FieldDescription[] {
          id, UserId, Subject, Text, OrderDate, SentDate, BuiltDate, ReportMonth 
          };
            }

            return _fd;
        }
    }

    public class UsersReportLetter : BObject, Dataset.B1Object {

        #region Свойства

        [System.Xml.Serialization.XmlAttribute]
        public int id { get; set; }

        private int _userId;
        [System.Xml.Serialization.XmlAttribute]
        public int UserId {
            get { return _userId; }
            set { SetProperty(ref _userId, value); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public User User {
            // Looks the user up on every read through the parent database of the table this record
            // belongs to; assigning null stores UserId 0.
            get { return ((CDatabaseLantania)(object)_table.parentDataBase).User.GetById(_userId); }
            set { UserId = value == null ? 0 : value.id; }
        }

        private string _subject;
        [System.Xml.Serialization.XmlAttribute]
        public string Subject {
            get { return _subject; }
            set { SetProperty(ref _subject, value); }
        }

        private string _text;
        [System.Xml.Serialization.XmlAttribute]
        public string Text {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        /// <summary>
        /// OrderDate and ReportMonth default to the moment the object is constructed.
        /// </summary>
        private DateTime _orderDate = DateTime.Now;
        [System.Xml.Serialization.XmlAttribute]
        public DateTime OrderDate {
            get { return _orderDate; }
            set { SetProperty(ref _orderDate, value); }
        }

        private DateTime? _sentDate = null;
        /// <summary>
        /// XmlElement instead of XmlAttribute, because XmlSerializer cannot write nullable values
        /// as attributes.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public DateTime? SentDate {
            get { return _sentDate; }
            set { SetProperty(ref _sentDate, value); }
        }

        private DateTime? _builtDate = null;
        [System.Xml.Serialization.XmlElement]
        public DateTime? BuiltDate {
            get { return _builtDate; }
            set { SetProperty(ref _builtDate, value); }
        }

        private DateTime _reportMonth = DateTime.Now;
        [System.Xml.Serialization.XmlAttribute]
        public DateTime ReportMonth {
            get { return _reportMonth; }
            set { SetProperty(ref _reportMonth, value); }
        }


        /// <summary>
        /// Calls the User getter twice, and each call goes through the lookup; returns an empty
        /// string when no user is found for UserId.
        /// </summary>
        public string UserName {
            get {
                if(User != null) {
                    return User.username;
                }
                else { return ""; }
            }
        }

        #endregion

        public UsersReportLetter() { }

        /// <summary>
        /// Binds the record to its table, through which the User property finds the database.
        /// </summary>
        public UsersReportLetter(CTableUsersReportLetter t): base(t) { }
    }

}
