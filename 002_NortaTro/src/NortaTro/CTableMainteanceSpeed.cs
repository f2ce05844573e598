/*
 * Describes the two-column MainteanceSpeed table to the Dataset layer: an identity id and a
 * MainteanceId foreign key, with changes logging switched off and the NowCash cache mode.
 */
using Dataset;

namespace NortaTro
{
    public class CTableMainteanceSpeed : CTable<MainteanceSpeed, CDatabaseLantania>
    {
        private Dataset.FieldDescription[] _fd = null;
        /// <summary>
        /// Private, so the table can only be built together with its owning database.
        /// </summary>
        private CTableMainteanceSpeed() { }
        public CTableMainteanceSpeed(CDatabaseLantania db)
            : base(db)
        {
            this.IsChangesLog = false;
        }
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(MainteanceSpeed), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        public Dataset.FieldDescription MainteanceId = new Dataset.FieldDescription(typeof(MainteanceSpeed), "MainteanceId", "int", 0, Dataset.FieldDescription.fieldProp.ForeignKey);

        public override Dataset.FieldDescription[] GetFieldsDescription()
        {
            // The descriptor array is built on the first call and the same instance is returned
            // afterwards, so its order stays id, MainteanceId.
            if (_fd == null)
            {
                _fd = new Dataset.FieldDescription[] { 
					id,
					MainteanceId
                };
            }

            return _fd;
        }

        
        
        public override Dataset.CasheType GetCashType()
        {
            return Dataset.CasheType.NowCash;
        }
    }
}
