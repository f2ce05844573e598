/*
 * Describes the columns of BillUserWriteOff rows for the generic CTable base bound to
 * CDatabaseLantania. Each public FieldDescription pairs a column name with a type name, a size
 * number and property flags. Several links to other records are declared as optional foreign keys
 * by combining the ForeignKey and Nullable flags. GetFieldsDescription lists the fields once in a
 * cached array that the base class reads, and the database constructor turns off IsChangesLog.
 */
using Dataset;

namespace NortaTro
{
    public class CTableBillUserWriteOff : CTable<BillUserWriteOff, CDatabaseLantania>
    {
        public FieldDescription id
            = new FieldDescription(typeof (BillUserWriteOff), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public FieldDescription Date = new FieldDescription(typeof (BillUserWriteOff), "Date", "DateTime", 0,
            FieldDescription.fieldProp.Empty);
        public FieldDescription Sum = new FieldDescription(typeof (BillUserWriteOff), "Sum", "decimal", 18,
            FieldDescription.fieldProp.Empty);
        /// <summary>
        /// ForeignKey | Nullable sets both bits at once. UserProfitId, ProfitId, ProfitUserId,
        /// UserContractId and PaymentId are all declared this way.
        /// </summary>
        public FieldDescription UserProfitId = new FieldDescription(typeof (BillUserWriteOff), "UserProfitId", "int", 0,
            FieldDescription.fieldProp.ForeignKey | FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// Comment is the only string column and the only one whose size number is nonzero apart
        /// from Sum's 18. It is Nullable without being a key.
        /// </summary>
        public FieldDescription Comment = new FieldDescription(typeof (BillUserWriteOff), "Comment", "string", 512,
            FieldDescription.fieldProp.Nullable);
        public FieldDescription ProfitId = new FieldDescription(typeof (BillUserWriteOff), "ProfitId", "int", 0,
            FieldDescription.fieldProp.ForeignKey | FieldDescription.fieldProp.Nullable);
        public FieldDescription DateWriteOff = new FieldDescription(typeof (BillUserWriteOff), "DateWriteOff", "DateTime",
            0, FieldDescription.fieldProp.Empty);
        public FieldDescription ProfitUserId = new FieldDescription(typeof (BillUserWriteOff), "ProfitUserId", "int", 0,
            FieldDescription.fieldProp.ForeignKey | FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// NoDelete and NoEdit are plain bool columns with no flags set.
        /// </summary>
        public FieldDescription NoDelete = new FieldDescription(typeof (BillUserWriteOff), "NoDelete", "bool", 0,
            FieldDescription.fieldProp.Empty);
        public FieldDescription NoEdit = new FieldDescription(typeof (BillUserWriteOff), "NoEdit", "bool", 0,
            FieldDescription.fieldProp.Empty);
        public FieldDescription UserContractId = new FieldDescription(typeof (BillUserWriteOff), "UserContractId", "int",
            0, FieldDescription.fieldProp.ForeignKey | FieldDescription.fieldProp.Nullable);
        public FieldDescription PaymentId = new FieldDescription(typeof (BillUserWriteOff), "PaymentId", "int", 0,
            FieldDescription.fieldProp.ForeignKey | FieldDescription.fieldProp.Nullable);

        /// <summary>
        /// Private, so outside code can only create the table through the constructor that takes a
        /// database.
        /// </summary>
        private CTableBillUserWriteOff()
        {}

        public CTableBillUserWriteOff(CDatabaseLantania db)
            : base(db)
        {
            IsChangesLog = false;
        }

        private FieldDescription[] _fd;
        public override FieldDescription[] GetFieldsDescription()
        {
            // Lazy initialisation: the first call fills _fd, and every later call returns that
            // same array in this listed order. Fields reassigned after that first call are not
            // picked up.
            if (_fd == null)
            {
                _fd = new[]
                {
                    id, Date, Sum, UserProfitId, Comment, ProfitId, DateWriteOff, ProfitUserId, NoDelete,
                    NoEdit, UserContractId, PaymentId
                };
            }
            return _fd;
        }
    }
}
