/*
 * Describes the six columns of the BillUserPayments table. Each FieldDescription field is built
 * with its owning instance and is checked against a BillUserPayments property of the same name.
 * GetFieldsDescription gathers the fields into one array on the first call and caches it. The
 * array's order is the order the base table receives.
 */
using System;
using Dataset;

namespace NortaTro {
	// ----------- BillUserPayments
	public class CTableBillUserPayments: CTable<BillUserPayments,CDatabaseLantania> {
		// private
		private CTableBillUserPayments() {}

		/// <summary>
		/// The initializers also run in the private parameterless constructor, so every constructor
		/// checks all six property names.
		/// </summary>
		public FieldDescription id = new FieldDescription(typeof(BillUserPayments), "id", "int", 0, FieldDescription.fieldProp.Identity);
    	public FieldDescription Comment = new FieldDescription(typeof(BillUserPayments), "Comment", "string", 512, FieldDescription.fieldProp.Nullable);
    	public FieldDescription UserId = new FieldDescription(typeof(BillUserPayments), "UserId", "int", 0, FieldDescription.fieldProp.ForeignKey);
    	public FieldDescription Date = new FieldDescription(typeof(BillUserPayments), "Date", "DateTime", 0, FieldDescription.fieldProp.Empty);
    	public FieldDescription Sum = new FieldDescription(typeof(BillUserPayments), "Sum", "decimal", 18, FieldDescription.fieldProp.Empty);
    	/// <summary>
    	/// InvoiceId combines Nullable with ForeignKey. UserId has ForeignKey alone.
    	/// </summary>
    	public FieldDescription InvoiceId = new FieldDescription(typeof(BillUserPayments), "InvoiceId", "int", 0, FieldDescription.fieldProp.Nullable | FieldDescription.fieldProp.ForeignKey);

		FieldDescription[] _fd = null;

		public CTableBillUserPayments(CDatabaseLantania db) :base(db) {
			// Change logging is off for this table.
			IsChangesLog = false;
		}
		
		public override FieldDescription[] GetFieldsDescription()  {
			// The array is built once per table instance. Later calls return the same array
			// object, so changes made to it by a caller persist.
			if(_fd == null) {
				_fd = new FieldDescription[] {
					id,Comment,UserId,Date,Sum,InvoiceId
				};
			}
			return _fd;
		} //GetFieldsDescription

	} // class CTableBillUserPayments

} // namespace NortaTro
