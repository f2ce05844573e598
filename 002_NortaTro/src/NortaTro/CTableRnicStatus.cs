/*
 * Describes storage for RnicStatus rows. There is no identity column, and DeviceId is the only
 * column flagged InPrimaryKey, unlike the other tables here. The descriptor array is built lazily,
 * change logging is off, and rows use the MemCash mode.
 */
namespace NortaTro
{
    /// <summary>
    /// RnicStatus - текущее состояние агента RNIC, Таблица (хранилище)
    /// </summary>
    public class CTableRnicStatus : Dataset.CTable<RnicStatus, CDatabaseLantania>
    {
        public Dataset.FieldDescription DeviceId = new Dataset.FieldDescription(typeof(RnicStatus), "DeviceId", "int", 0, Dataset.FieldDescription.fieldProp.InPrimaryKey);
        /// <summary>
        /// RnicId is the only string column, with 32 as its fourth argument; on the object side it
        /// defaults to an empty string.
        /// </summary>
        public Dataset.FieldDescription RnicId = new Dataset.FieldDescription(typeof(RnicStatus), "RnicId", "string", 32, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription LastTrackId = new Dataset.FieldDescription(typeof(RnicStatus), "LastTrackId", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription RtrStatus = new Dataset.FieldDescription(typeof(RnicStatus), "RtrStatus", "int", 0, Dataset.FieldDescription.fieldProp.Empty);

        private Dataset.FieldDescription[] _fd;

        private CTableRnicStatus() { }

        public CTableRnicStatus(CDatabaseLantania db)
            : base(db)
        {
            this.IsChangesLog = false;
        }

        public override Dataset.FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                // Built once and reused; the order starts with the key column.
                _fd = new Dataset.FieldDescription[]{
                    DeviceId
                    ,RnicId
                    ,LastTrackId
                    ,RtrStatus
                };
            }
            return _fd;
        }

        public override Dataset.CasheType GetCashType()
        {
            return Dataset.CasheType.MemCash;
        }
    }
}
