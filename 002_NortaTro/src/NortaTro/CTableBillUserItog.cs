/*
 * Describes the columns of BillUserItog rows for the generic CTable base bound to
 * CDatabaseLantania. Each public FieldDescription pairs a column name with a type name, a size
 * number and property flags. GetFieldsDescription gathers them into one cached array for the base
 * class. Building the table through the database constructor also turns off IsChangesLog.
 */
using Dataset;

namespace NortaTro
{
    public class CTableBillUserItog : CTable<BillUserItog, CDatabaseLantania>
    {
        /// <summary>
        /// The Identity flag is set only on id; UserId is the lone ForeignKey. No column in this
        /// table carries the Nullable flag.
        /// </summary>
        public FieldDescription id
            = new FieldDescription(typeof (BillUserItog), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public FieldDescription UserId = new FieldDescription(typeof (BillUserItog), "UserId", "int", 0,
            FieldDescription.fieldProp.ForeignKey);
        public FieldDescription Month = new FieldDescription(typeof (BillUserItog), "Month", "DateTime", 0,
            FieldDescription.fieldProp.Empty);
        /// <summary>
        /// The fourth argument is 18 for every decimal column and 0 for the int and DateTime
        /// columns.
        /// </summary>
        public FieldDescription SumBegin = new FieldDescription(typeof (BillUserItog), "SumBegin", "decimal", 18,
            FieldDescription.fieldProp.Empty);
        public FieldDescription SumPayment = new FieldDescription(typeof (BillUserItog), "SumPayment", "decimal", 18,
            FieldDescription.fieldProp.Empty);
        public FieldDescription SumWritedOff = new FieldDescription(typeof (BillUserItog), "SumWritedOff", "decimal", 18,
            FieldDescription.fieldProp.Empty);
        public FieldDescription SumEnd = new FieldDescription(typeof (BillUserItog), "SumEnd", "decimal", 18,
            FieldDescription.fieldProp.Empty);
        public FieldDescription SumPlan = new FieldDescription(typeof (BillUserItog), "SumPlan", "decimal", 18,
            FieldDescription.fieldProp.Empty);
        public FieldDescription SumSeasonOff = new FieldDescription(typeof (BillUserItog), "SumSeasonOff", "decimal", 18,
            FieldDescription.fieldProp.Empty);
        public FieldDescription PlanCarsCount = new FieldDescription(typeof (BillUserItog), "PlanCarsCount", "int", 0,
            FieldDescription.fieldProp.Empty);
        public FieldDescription PlanMensCount = new FieldDescription(typeof (BillUserItog), "PlanMensCount", "int", 0,
            FieldDescription.fieldProp.Empty);

        /// <summary>
        /// Being private, this constructor cannot be called from outside the class, so other code
        /// must pass a database.
        /// </summary>
        private CTableBillUserItog()
        {}

        public CTableBillUserItog(CDatabaseLantania db)
            : base(db)
        {
            IsChangesLog = false;
        }

        private FieldDescription[] _fd;
        public override FieldDescription[] GetFieldsDescription()
        {
            // The array is built on the first call and the same instance is returned afterwards.
            // It holds the field objects current at that moment, so a public field reassigned
            // later is not reflected in it.
            if (_fd == null)
            {
                _fd = new[]
                {
                    id, UserId, Month, SumBegin, SumPayment, SumWritedOff, SumEnd, SumPlan, SumSeasonOff, PlanCarsCount,
                    PlanMensCount
                };
            }
            return _fd;
        }
    }
}
