/*
 * Describes the columns of the BillProfit table to the generic Dataset.CTable base bound to
 * CDatabaseLantania. Each FieldDescription pairs a BillProfit property name with a type string, a
 * size and flags, and GetFieldsDescription hands them all to the base as one cached array.
 */
using System.Diagnostics.CodeAnalysis;

namespace NortaTro
{
    public class CTableBillProfit : Dataset.CTable<BillProfit, CDatabaseLantania>
    {
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(BillProfit), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        public Dataset.FieldDescription Name = new Dataset.FieldDescription(typeof(BillProfit), "Name", "string", 128, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Season = new Dataset.FieldDescription(typeof(BillProfit), "Season", "bool", 0, Dataset.FieldDescription.fieldProp.Empty);
        /// <summary>
        /// UserId and MeasureId both combine UniqValue with ForeignKey, whereas Name, Season and
        /// Type carry only the Empty flag.
        /// </summary>
        public Dataset.FieldDescription UserId = new Dataset.FieldDescription(typeof(BillProfit), "UserId", "int", 0, (Dataset.FieldDescription.fieldProp.UniqValue | Dataset.FieldDescription.fieldProp.ForeignKey) );
        public Dataset.FieldDescription MeasureId = new Dataset.FieldDescription(typeof(BillProfit), "MeasureId", "int", 0, (Dataset.FieldDescription.fieldProp.UniqValue | Dataset.FieldDescription.fieldProp.ForeignKey) );
        public Dataset.FieldDescription Type = new Dataset.FieldDescription(typeof(BillProfit), "Type", "int", 0, Dataset.FieldDescription.fieldProp.Empty );

        /// <summary>
        /// Private, so outside code can build the table only through the constructor that supplies
        /// its database.
        /// </summary>
        private CTableBillProfit() { }

        private Dataset.FieldDescription[] _fd;
        public CTableBillProfit(CDatabaseLantania db) : base(db) { 
            this.IsChangesLog = false;
        }

         public override Dataset.FieldDescription[] GetFieldsDescription()
         { if (_fd == null) _fd = new Dataset.FieldDescription[] { id, Name, Season, UserId, MeasureId, Type }; return _fd; }
    }
}
