/*
 * Describes the MtCommand table, with an identity id, a 4-character Code and a 128-character Name,
 * and the MtCommand object holding one row. Its setters go through BObject's SetProperty rather
 * than writing the fields directly.
 */
using System.Diagnostics.CodeAnalysis;

namespace NortaTro
{
    public class CTableMtCommand : Dataset.CTable<MtCommand, CDatabaseLantania>
    {
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(MtCommand), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        /// <summary>
        /// Code is the only column in this table flagged Nullable; Name is flagged Empty.
        /// </summary>
        public Dataset.FieldDescription Code = new Dataset.FieldDescription(typeof(MtCommand), "Code", "string", 4, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription Name = new Dataset.FieldDescription(typeof(MtCommand), "Name", "string", 128, Dataset.FieldDescription.fieldProp.Empty);

        private CTableMtCommand() { }
        private Dataset.FieldDescription[] _fd;
        public CTableMtCommand(CDatabaseLantania db) : base(db) { 
            this.IsChangesLog = false;
        }

         /// <summary>
         /// Lists id, Code and Name once and caches the array in _fd for later calls.
         /// </summary>
         public override Dataset.FieldDescription[] GetFieldsDescription()
         { if (_fd == null) _fd = new Dataset.FieldDescription[] { id, Code, Name }; return _fd; }
    }

    public class MtCommand : Dataset.BObject, Dataset.B1Object
    {
        /// <summary>
        /// Left null by default, matching Code's Nullable flag, while _name starts as an empty
        /// string.
        /// </summary>
        private string _code;
        private string _name = "";

        #region public fields
        [System.Xml.Serialization.XmlAttribute]
        public int id { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Code { 
            get { return _code; }
            set { this.SetProperty(ref _code, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Name {
            get { return _name; }
            set { this.SetProperty(ref _name, value); }
        }
        #endregion public fields

        public MtCommand() { }
        public MtCommand(CTableMtCommand t) : base(t) { }
    }
}
