/*
 * Declares the MainteanceType table as an identity id plus a 128-character Name, and overrides
 * GetCashType so the base table uses the MemCash cache type.
 */
using System.Diagnostics.CodeAnalysis;

namespace NortaTro
{
    public class CTableMainteanceType : Dataset.CTable<MainteanceType, CDatabaseLantania>
    {
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(MainteanceType), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        public Dataset.FieldDescription Name = new Dataset.FieldDescription(typeof(MainteanceType), "Name", "string", 128, Dataset.FieldDescription.fieldProp.Empty);

        private CTableMainteanceType() { }
        private Dataset.FieldDescription[] _fd;
        /// <summary>
        /// Switches the base IsChangesLog flag off as soon as the table is built.
        /// </summary>
        public CTableMainteanceType(CDatabaseLantania db) : base(db) { this.IsChangesLog = false; }

         public override Dataset.FieldDescription[] GetFieldsDescription()
         { if (_fd == null) _fd = new Dataset.FieldDescription[] { id, Name }; return _fd; }

         public override Dataset.CasheType GetCashType()
         { return Dataset.CasheType.MemCash; }
    }
}
