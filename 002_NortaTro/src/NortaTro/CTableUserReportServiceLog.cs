/*
 * Maps UserReportServiceLog objects onto a six-column table tied to a CDatabaseLantania: an
 * identity id, nullable start and end times, and three integer counts. GetFieldsDescription builds
 * the column array on first use and returns the same one afterwards. IsChangesLog is off and
 * GetCashType reports CasheType.NowCash.
 */
using System;
using Dataset;

namespace NortaTro
{
    public class CTableUserReportServiceLog : CTable<UserReportServiceLog, CDatabaseLantania>
    {
        /// <summary>
        /// Private constructor that hands the base a null database.
        /// </summary>
        private CTableUserReportServiceLog()
            : base(null)
        {
        }
        public CTableUserReportServiceLog(CDatabaseLantania db) : base(db) { IsChangesLog = false; }

        public FieldDescription id = new FieldDescription(typeof(UserReportServiceLog), "id", "int", 0, FieldDescription.fieldProp.Identity);
        /// <summary>
        /// Both DateTime? columns are flagged Nullable, matching the nullable properties on
        /// UserReportServiceLog.
        /// </summary>
        public FieldDescription StartDateTime = new FieldDescription(typeof(UserReportServiceLog), "StartDateTime", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription EndDateTime = new FieldDescription(typeof(UserReportServiceLog), "EndDateTime", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription LetterCount = new FieldDescription(typeof(UserReportServiceLog), "LetterCount", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription FileCount = new FieldDescription(typeof(UserReportServiceLog), "FileCount", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription SendCount = new FieldDescription(typeof(UserReportServiceLog), "SendCount", "int", 0, FieldDescription.fieldProp.Empty);

        /// <summary>
        /// Cached result of GetFieldsDescription; null before its first call.
        /// </summary>
        FieldDescription[] _fd = null;

        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                _fd = new[]
                {
                    id,
                    StartDateTime,
                    EndDateTime,
                    LetterCount,
                    FileCount,
                    SendCount,
                };
            }
            return _fd;
        }

        public override CasheType GetCashType()
        {
            return CasheType.NowCash;
        }

    }
}
