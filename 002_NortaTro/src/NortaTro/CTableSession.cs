/*
 * Describes the columns of the Session table: an identity id, two user-id columns (UserId and
 * PrimaryUserId), a SessionId string, SessionStart and LastIn timestamps, an IP address and a
 * Cookie string. The table turns change logging off and asks for the MemCash cache type.
 * GetFieldsDescription passes its eight FieldDescription fields to the base as one cached array.
 */
using System.Diagnostics.CodeAnalysis;

namespace NortaTro
{
    /// <summary>
    /// Клас CacheType.MemCash 
    /// </summary>
    public class CTableSession : Dataset.CTable<Session, CDatabaseLantania>
    {
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(Session), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        public Dataset.FieldDescription UserId = new Dataset.FieldDescription(typeof(Session), "UserId", "int", 0, (Dataset.FieldDescription.fieldProp.UniqValue | Dataset.FieldDescription.fieldProp.ForeignKey));
        public Dataset.FieldDescription SessionId = new Dataset.FieldDescription(typeof(Session), "SessionId", "string", 200, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription SessionStart = new Dataset.FieldDescription(typeof(Session), "SessionStart", "DateTime", 0, Dataset.FieldDescription.fieldProp.Empty);
        /// <summary>
        /// IP is the only Nullable column; SessionId and Cookie are flagged Empty and allow up to
        /// 200 characters each.
        /// </summary>
        public Dataset.FieldDescription IP = new Dataset.FieldDescription(typeof(Session), "IP", "string", 50, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription Cookie = new Dataset.FieldDescription(typeof(Session), "Cookie", "string", 200, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription PrimaryUserId = new Dataset.FieldDescription(typeof(Session), "PrimaryUserId", "int", 0, (Dataset.FieldDescription.fieldProp.UniqValue | Dataset.FieldDescription.fieldProp.ForeignKey));
        public Dataset.FieldDescription LastIn = new Dataset.FieldDescription(typeof(Session), "LastIn", "DateTime", 0, Dataset.FieldDescription.fieldProp.Empty);

        private CTableSession() { }

        private Dataset.FieldDescription[] _fd;
        public CTableSession(CDatabaseLantania db) : base(db) { 
            this.IsChangesLog = false;
        }

         /// <summary>
         /// Holds eight entries in declaration order; a new column is included only once its field
         /// is also added here.
         /// </summary>
         public override Dataset.FieldDescription[] GetFieldsDescription()
         { if (_fd == null) _fd = new Dataset.FieldDescription[] { id, UserId, SessionId, SessionStart, IP, Cookie, PrimaryUserId, LastIn }; return _fd; }

         public override Dataset.CasheType GetCashType()
         { return Dataset.CasheType.MemCash; }
    }
}
