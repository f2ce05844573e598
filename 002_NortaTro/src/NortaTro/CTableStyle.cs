/*
 * Describes the two storage columns of Style, an identity id and a Name, and builds their array on
 * first request. It selects FullMemCash, the only table here with that mode.
 */
namespace NortaTro
{
    /// <summary>
    /// Style - стиль RNIC мобильного терминала, Таблица (хранилище)
    /// </summary>
    public class CTableStyle : Dataset.CTable<Style, CDatabaseLantania>
    {
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(Style), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        /// <summary>
        /// The fourth argument is 20 here. Style itself only defaults Name to an empty string and
        /// does not check its length.
        /// </summary>
        public Dataset.FieldDescription Name = new Dataset.FieldDescription(typeof(Style), "Name", "string", 20, Dataset.FieldDescription.fieldProp.Empty);

        private Dataset.FieldDescription[] _fd;

        private CTableStyle() { }

        public CTableStyle(CDatabaseLantania db)
            : base(db)
        {
            this.IsChangesLog = false;
        }

        public override Dataset.FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                _fd = new Dataset.FieldDescription[]{
                    id
                    ,Name
                };
            }
            return _fd;
        }

        public override Dataset.CasheType GetCashType()
        {
            return Dataset.CasheType.FullMemCash;
        }
    }
}
