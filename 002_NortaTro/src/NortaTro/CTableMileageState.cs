/*
 * Describes the MileageState table: two columns, Date and LastId, neither flagged as Identity,
 * returned by GetFieldsDescription in that order. The table uses MemCash and is built with
 * IsChangesLog off.
 */
namespace NortaTro {
    using System;
    using Dataset;
    public class CTableMileageState : CTable<MileageState, CDatabaseLantania> {
        private FieldDescription[] _fd;
        public FieldDescription Date = new FieldDescription(typeof(MileageState), "Date", "DateTime", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription LastId = new FieldDescription(typeof(MileageState), "LastId", "int", 0, FieldDescription.fieldProp.Empty);

        private CTableMileageState() {
        }

        public CTableMileageState(CDatabaseLantania db) : base(db) {
                IsChangesLog = false;
        }

        public override FieldDescription[] GetFieldsDescription() {
            // Built on the first call and reused afterwards; the trailing comma in the initializer
            // adds no element.
            if (_fd == null) {
                _fd = new FieldDescription[]{
					Date, LastId,
				};
            }
            return _fd;
        }

        public override CasheType GetCashType() {
            return CasheType.MemCash;
        }
    }

}
