/*
 * Declares six columns for the Utext table: a Nom number, an identity id, a text row of up to 2000
 * characters, a Dat1 timestamp, a TraksId link and a DeviceId. The table turns change logging off
 * and returns its columns through a cached array.
 */
using System.Diagnostics.CodeAnalysis;

namespace NortaTro
{
    /// <summary>
    /// Таблица ошибок в БД
    /// </summary>
    public class CTableUtext : Dataset.CTable<Utext, CDatabaseLantania>
    {
        public Dataset.FieldDescription Nom       = new Dataset.FieldDescription(typeof(Utext), "Nom", "int",    0, Dataset.FieldDescription.fieldProp.Empty );
        public Dataset.FieldDescription id      = new Dataset.FieldDescription(typeof(Utext), "id", "int",    0, Dataset.FieldDescription.fieldProp.Identity );
        public Dataset.FieldDescription TextRow = new Dataset.FieldDescription(typeof(Utext), "TextRow", "string", 2000, Dataset.FieldDescription.fieldProp.Empty );
        public Dataset.FieldDescription Dat1    = new Dataset.FieldDescription(typeof(Utext), "Dat1", "DateTime", 0, Dataset.FieldDescription.fieldProp.Empty );
        /// <summary>
        /// TraksId is flagged UniqValue and ForeignKey, while DeviceId, though also an id, carries
        /// only Empty.
        /// </summary>
        public Dataset.FieldDescription TraksId = new Dataset.FieldDescription(typeof(Utext), "TraksId", "int", 0, (Dataset.FieldDescription.fieldProp.UniqValue | Dataset.FieldDescription.fieldProp.ForeignKey) );
        public Dataset.FieldDescription DeviceId = new Dataset.FieldDescription(typeof(Utext), "DeviceId", "int", 0, Dataset.FieldDescription.fieldProp.Empty );

        private CTableUtext() { }

        private Dataset.FieldDescription[] _fd;
        public CTableUtext(CDatabaseLantania db) : base(db) { 
            this.IsChangesLog = false;
        }

         /// <summary>
         /// Nom comes first in the array, ahead of the identity id, following the order in which
         /// the fields are declared.
         /// </summary>
         public override Dataset.FieldDescription[] GetFieldsDescription()
         { if (_fd == null) _fd = new Dataset.FieldDescription[] { Nom, id, TextRow, Dat1, TraksId, DeviceId }; return _fd; }
    }
}
