/*
 * Describes the SygnalKodes table: an Identity id plus Kod and Name columns, returned by
 * GetFieldsDescription as one cached array. GetCashType returns FullMemCash, and the constructor
 * clears IsChangesLog.
 */
namespace NortaTro {
    using Dataset;
    public class CTableSygnalKodes : CTable<SygnalKodes, CDatabaseLantania> {
        private FieldDescription[] _fd;
		public FieldDescription 	id = new FieldDescription(typeof(SygnalKodes),	"id",	"int", 0, FieldDescription.fieldProp.Identity);
		public FieldDescription 	Kod = new FieldDescription(typeof(SygnalKodes),	"Kod",	"int", 0, FieldDescription.fieldProp.Empty);
		public FieldDescription 	Name = new FieldDescription(typeof(SygnalKodes),	"Name",	"string",  128, FieldDescription.fieldProp.Empty);

		private CTableSygnalKodes() {
		}
		
		public CTableSygnalKodes(CDatabaseLantania db) : base(db) {
            IsChangesLog = false;
        }

		public override FieldDescription[] GetFieldsDescription() {
            // Only the first call allocates; every later call gets the same array.
            if(_fd == null) {
				_fd = new FieldDescription[]{
					id, Kod, Name
				};
            }
            return _fd;
        }
		public override CasheType GetCashType() {
			return CasheType.FullMemCash; 
			}
	}
}
