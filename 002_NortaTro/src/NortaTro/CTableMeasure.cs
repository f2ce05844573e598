/*
 * Maps Measure objects onto a three-column table (id, Name, Mnem) tied to a CDatabaseLantania with
 * IsChangesLog off. GetFieldsDescription builds the column array once and reuses it.
 */
using Dataset;

namespace NortaTro
{
    public class CTableMeasure : CTable<Measure, CDatabaseLantania>
    {
        private CTableMeasure() : base(null)
        {
        }
        public CTableMeasure(CDatabaseLantania db) : base(db) { IsChangesLog = false; }

        public FieldDescription id = new FieldDescription(typeof(Measure), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public FieldDescription Name = new FieldDescription(typeof(Measure), "Name", "string", 128, FieldDescription.fieldProp.Empty);
        public FieldDescription Mnem = new FieldDescription(typeof(Measure), "Mnem", "string", 16, FieldDescription.fieldProp.Empty);

        FieldDescription[] _fd = null;

        /// <summary>
        /// There is no GetCashType override here, so this table keeps whatever the base CTable
        /// returns.
        /// </summary>
        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                _fd = new[]
                {
                    id,
                    Name,
                    Mnem,
                };
            }
            return _fd;
        }
    }
}
