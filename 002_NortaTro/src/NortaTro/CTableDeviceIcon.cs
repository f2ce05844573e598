/*
 * Describes the five columns of the DeviceIcon table, each checked against a DeviceIcon property
 * when the table is built. GetFieldsDescription caches the list on its first call. GetCashType
 * picks MemCash, as CTableDevice does.
 */
using System;
using Dataset;

namespace NortaTro {
	// ----------- DeviceIcon
	public class CTableDeviceIcon: CTable<DeviceIcon,CDatabaseLantania> {
		// private
		private CTableDeviceIcon() {}

		public FieldDescription id = new FieldDescription(typeof(DeviceIcon), "id", "int", 0, FieldDescription.fieldProp.Identity);
    	public FieldDescription Name = new FieldDescription(typeof(DeviceIcon), "Name", "string", 128, FieldDescription.fieldProp.Empty);
    	public FieldDescription Comment = new FieldDescription(typeof(DeviceIcon), "Comment", "string", 256, FieldDescription.fieldProp.Nullable);
    	/// <summary>
    	/// Image columns pass 0 as Size. Pic1 is not Nullable, while Pic2 below is.
    	/// </summary>
    	public FieldDescription Pic1 = new FieldDescription(typeof(DeviceIcon), "Pic1", "Image", 0, FieldDescription.fieldProp.Empty);
    	public FieldDescription Pic2 = new FieldDescription(typeof(DeviceIcon), "Pic2", "Image", 0, FieldDescription.fieldProp.Nullable);

		FieldDescription[] _fd = null;

		public CTableDeviceIcon(CDatabaseLantania db) :base(db) {
			// Change logging is off for this table.
			IsChangesLog = false;
		}
		
		public override FieldDescription[] GetFieldsDescription()  {
			// The array is built once and the same object is returned on later calls.
			if(_fd == null) {
				_fd = new FieldDescription[] {
					id,Name,Comment,Pic1,Pic2
				};
			}
			return _fd;
		} //GetFieldsDescription
		
		public override CasheType GetCashType() { 
			return CasheType.MemCash;
		} //GetCashType
	} // class CTableDeviceIcon

} // namespace NortaTro
