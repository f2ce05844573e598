/*
 * Describes the FirmWare table: seven FieldDescription objects map FirmWare properties to columns,
 * GetFieldsDescription returns them as one array, and GetCashType selects MemCash. The constructor
 * ties the table to a CDatabaseLantania and turns IsChangesLog off.
 */
namespace NortaTro {
	using System;
	using Dataset;
	public class CTableFirmWare: CTable<FirmWare, CDatabaseLantania> {
		private FieldDescription[] _fd;
		public FieldDescription id = new FieldDescription(typeof(FirmWare), "id", "int", 0, FieldDescription.fieldProp.Identity);
		public FieldDescription Name = new FieldDescription(typeof(FirmWare), "Name", "string", 128, FieldDescription.fieldProp.Empty);
		public FieldDescription Comment = new FieldDescription(typeof(FirmWare), "Comment", "string", 256, FieldDescription.fieldProp.Nullable);
		public FieldDescription DeviceTypeId = new FieldDescription(typeof(FirmWare), "DeviceTypeId", "int", 0, FieldDescription.fieldProp.ForeignKey);
		public FieldDescription Version = new FieldDescription(typeof(FirmWare), "Version", "int", 0, FieldDescription.fieldProp.Empty);
		public FieldDescription Subversion = new FieldDescription(typeof(FirmWare), "Subversion", "int", 0, FieldDescription.fieldProp.Empty);
		/// <summary>
		/// Data is typed byte[] with size 0, so no length is given for it here, unlike the string
		/// columns Name and Comment with 128 and 256.
		/// </summary>
		public FieldDescription Data = new FieldDescription(typeof(FirmWare), "Data", "byte[]", 0, FieldDescription.fieldProp.Empty);

		private CTableFirmWare() {
        }
	
		public CTableFirmWare(CDatabaseLantania db) : base(db) {
            IsChangesLog = false;
        }

		public override FieldDescription[] GetFieldsDescription() {
            // Only the first call allocates; later calls return the same array.
            if(_fd == null) {
				_fd = new FieldDescription[]{
					id, Name, Comment, DeviceTypeId, Version, Subversion, Data
				};
            }
            return _fd;
        }
		public override CasheType GetCashType() {
			return CasheType.MemCash; 
			}
	}
}
