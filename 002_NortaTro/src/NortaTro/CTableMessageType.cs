/*
 * Describes the two-column MessageType table, an identity and a Name of size 50. Each descriptor
 * is checked against a MessageType property when the table is built. The list is cached on first
 * use, and change logging is off.
 */
using Dataset;

namespace NortaTro {
	// ----------- MessageType
	public class CTableMessageType: CTable<MessageType,CDatabaseLantania> {
		// private
		private CTableMessageType() {}

		public FieldDescription id = new FieldDescription(typeof(MessageType), "id", "int", 0, FieldDescription.fieldProp.Identity);
    	public FieldDescription Name = new FieldDescription(typeof(MessageType), "Name", "string", 50, FieldDescription.fieldProp.Empty);

		FieldDescription[] _fd = null;

		public CTableMessageType(CDatabaseLantania db) :base(db) {
			IsChangesLog = false;
		}
		
		public override FieldDescription[] GetFieldsDescription()  {
			if(_fd == null) {
				_fd = new FieldDescription[] {
					id,Name
				};
			}
			return _fd;
		} //GetFieldsDescription

	} // class CTableMessageType

} // namespace NortaTro
