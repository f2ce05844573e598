/*
 * Describes the UserReport table: a key made of UserId and ReportTypeId together, a ReportPeriodId
 * marked ForeignKey, and an Active flag. The descriptors are collected into a cached array on
 * first request, the change log is switched off, and the table asks for the FullMemCash cache
 * type.
 */
namespace NortaTro
{
    using Dataset;
    using System.Data.SqlClient;

    public class CTableUserReport : CTable<UserReport, CDatabaseLantania>
    {
        private Dataset.FieldDescription[] _fd;
        /// <summary>
        /// Both key columns carry PrimaryKey and Setup, and unlike the other tables this one has no
        /// Identity column.
        /// </summary>
        public Dataset.FieldDescription UserId = new Dataset.FieldDescription(typeof(UserReport), "UserId", "int", 0, Dataset.FieldDescription.fieldProp.PrimaryKey | FieldDescription.fieldProp.Setup);
        public Dataset.FieldDescription ReportTypeId = new Dataset.FieldDescription(typeof(UserReport), "ReportTypeId", "int", 0, Dataset.FieldDescription.fieldProp.PrimaryKey | FieldDescription.fieldProp.Setup);
        public Dataset.FieldDescription ReportPeriodId = new Dataset.FieldDescription(typeof(UserReport), "ReportPeriodId", "int", 0, Dataset.FieldDescription.fieldProp.ForeignKey);
        public Dataset.FieldDescription Active = new FieldDescription(typeof(UserReport), "Active", "bool", 0, Dataset.FieldDescription.fieldProp.Empty);

        private CTableUserReport()
        {
        }

        public CTableUserReport(CDatabaseLantania db)
            : base(db)
        {
            // Set after the base constructor has received the database.
            this.IsChangesLog = false;
        }

        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                // Built on the first call only; later calls return this same array.
                _fd = new FieldDescription[] { UserId, ReportTypeId, ReportPeriodId, Active };
            }
            return _fd;
        }

        public override CasheType GetCashType()
        {
            return CasheType.FullMemCash;
        }
    }
}
