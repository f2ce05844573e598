/*
 * Maps DMessageType rows to two columns, an identity id and a 50-character Name, and defines the
 * DMessageType object whose properties hold those values through BObject's SetProperty.
 */
using System.Diagnostics.CodeAnalysis;

namespace NortaTro
{
    public class CTableDMessageType : Dataset.CTable<DMessageType, CDatabaseLantania>
    {
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(DMessageType), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        public Dataset.FieldDescription Name = new Dataset.FieldDescription(typeof(DMessageType), "Name", "string", 50, Dataset.FieldDescription.fieldProp.Empty);

        private CTableDMessageType() { }
        private Dataset.FieldDescription[] _fd;
        public CTableDMessageType(CDatabaseLantania db) : base(db) { this.IsChangesLog = false; }

         /// <summary>
         /// Builds the column array on the first call and returns that same array on every later
         /// call.
         /// </summary>
         public override Dataset.FieldDescription[] GetFieldsDescription()
         { if (_fd == null) _fd = new Dataset.FieldDescription[] { id, Name }; return _fd; }
    }

    /// <summary>
    /// Тип оповещения. Используется для вызова события оповещения
    /// </summary>
    public class DMessageType : Dataset.BObject, Dataset.B1Object
    {
        /// <summary>
        /// Starts as an empty string rather than null, in line with Name being flagged Empty and
        /// not Nullable.
        /// </summary>
        private string _name = "";

        #region public fields
        [System.Xml.Serialization.XmlAttribute]
        public int id { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get { return _name; }
            set { this.SetProperty(ref _name, value); }
        }
        #endregion public fields

        public DMessageType() { }
        /// <summary>
        /// Passes the owning table to the BObject base.
        /// </summary>
        public DMessageType(CTableDMessageType t) : base(t) { }
    }
}
