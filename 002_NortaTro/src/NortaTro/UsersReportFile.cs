/*
 * Defines a stored report file record and its table mapping. CTableUsersReportFile lists one
 * FieldDescription per column, each with the column name, its C# type as a string, a size and
 * property flags. UsersReportFile holds the matching values and resolves UserId, LetterId and
 * TypeId to User, UsersReportLetter and ReportType objects through the database that owns its
 * table. UserName and TypeName turn those lookups into display strings, empty when a link does not
 * resolve.
 */
using System;
using Dataset;
using System.Xml.Serialization;

namespace NortaTro
{
    public class CTableUsersReportFile : CTable<UsersReportFile, CDatabaseLantania>
    {
        /// <summary>
        /// Each name string repeats the matching UsersReportFile property name, and the type string
        /// mirrors its C# type, such as "DateTime?" for the nullable BuiltDate.
        /// </summary>
        public FieldDescription id = new FieldDescription(typeof(UsersReportFile), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public FieldDescription UserId = new FieldDescription(typeof(UsersReportFile), "UserId", "int", 0, FieldDescription.fieldProp.ForeignKey);
        public FieldDescription LetterId = new FieldDescription(typeof(UsersReportFile), "LetterId", "int", 0, FieldDescription.fieldProp.ForeignKey);
        public FieldDescription BuiltDate = new FieldDescription(typeof(UsersReportFile), "BuiltDate", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription Value = new FieldDescription(typeof(UsersReportFile), "Value", "byte[]", 0, FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// FileName is the only column given a size, 128; every other column passes 0.
        /// </summary>
        public FieldDescription FileName = new FieldDescription(typeof(UsersReportFile), "FileName", "string", 128, FieldDescription.fieldProp.Nullable);
        public FieldDescription TypeId = new FieldDescription(typeof(UsersReportFile), "TypeId", "int", 0, FieldDescription.fieldProp.Compound | FieldDescription.fieldProp.NotNull | FieldDescription.fieldProp.ForeignKey);
        /// <summary>
        /// Filled on the first call to GetFieldsDescription and reused after that.
        /// </summary>
        private FieldDescription[] _fd = null;

        private CTableUsersReportFile() : base() { }

        /// <summary>
        /// Unlike the private parameterless constructor, this binds the table to a database, and it
        /// also turns IsChangesLog off.
        /// </summary>
        public CTableUsersReportFile(CDatabaseLantania db) : base(db) { IsChangesLog = false; }

        /// <summary>
        /// Builds the array once and returns the same instance afterwards, so every caller shares
        /// it; its column order is fixed as id, UserId, LetterId, BuiltDate, Value, FileName,
        /// TypeId.
        /// </summary>
        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
                _fd = new FieldDescription[] { id, UserId, LetterId, BuiltDate, Value, FileName, TypeId };
            return _fd;
        }
    }

    [Serializable()]
    public class UsersReportFile : BObject, B1Object
    {
        public UsersReportFile() : base() { }

        public UsersReportFile(CTableUsersReportFile t) : base(t) { }

        [XmlAttribute()]
        public int id { get; set; }

        int _userId;
        [XmlAttribute()]
        public int UserId
        {
            get { return _userId; }
            set { SetProperty(ref _userId, value); }
        }

        [XmlIgnore()]
        public User User
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_userId); }
            set { UserId = value == null ? 0 : value.id; }
        }

        int _letterId;
        [XmlAttribute()]
        public int LetterId
        {
            get { return _letterId; }
            set { SetProperty(ref _letterId, value); }
        }

        [XmlIgnore()]
        public UsersReportLetter Letter
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).UsersReportLetter.GetById(_letterId); }
            set { LetterId = value == null ? 0 : value.id; }
        }

        /// <summary>
        /// Uses XmlElement because XmlSerializer cannot write a Nullable value type as an
        /// attribute; null means no build date is recorded.
        /// </summary>
        DateTime? _builtDate = null;
        [XmlElement()]
        public DateTime? BuiltDate
        {
            get { return _builtDate; }
            set { SetProperty(ref _builtDate, value); }
        }

        /// <summary>
        /// As an XML attribute the byte array is written as base64 text; null means no file
        /// content.
        /// </summary>
        byte[] _value = null;
        [XmlAttribute()]
        public byte[] Value
        {
            get { return _value; }
            set { SetProperty(ref _value, value); }
        }

        string _fileName;
        [XmlAttribute()]
        public string FileName
        {
            get { return _fileName; }
            set { SetProperty(ref _fileName, value); }
        }

        int _typeId;
        [XmlAttribute()]
        public int TypeId
        {
            get { return _typeId; }
            set { SetProperty(ref _typeId, value); }
        }

        [XmlIgnore()]
        public ReportType ReportType
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).ReportType.GetById(_typeId); }
            set { TypeId = value == null ? 0 : value.id; }
        }

        /// <summary>
        /// Resolves the user twice per read, once for the test and once for the name, and gives an
        /// empty string rather than null when UserId matches no user.
        /// </summary>
        public string UserName
        {
            get { return User != null ? User.username : ""; }
        }

        /// <summary>
        /// Gives an empty string when TypeId matches no ReportType.
        /// </summary>
        public string TypeName
        {
            get { return ReportType != null ? ReportType.Name : ""; }
        }
    }
}
