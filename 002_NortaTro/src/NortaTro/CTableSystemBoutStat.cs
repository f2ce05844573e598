/*
 * Describes the six columns of the SystemBoutStat table, a row keyed by id with a Day date and
 * four decimal values. Each descriptor is checked against a SystemBoutStat property when the table
 * is built. GetFieldsDescription caches the list on its first call. The class does not override
 * GetCashType, so the base table's choice applies.
 */
using System;
using Dataset;

namespace NortaTro {
	// ----------- SystemBoutStat
	public class CTableSystemBoutStat: CTable<SystemBoutStat,CDatabaseLantania> {
		// private
		private CTableSystemBoutStat() {}

		public FieldDescription id = new FieldDescription(typeof(SystemBoutStat), "id", "int", 0, FieldDescription.fieldProp.Identity);
    	public FieldDescription Day = new FieldDescription(typeof(SystemBoutStat), "Day", "DateTime", 0, FieldDescription.fieldProp.Empty);
    	/// <summary>
    	/// All four decimal columns pass 18 as Size and carry no flags beyond Empty.
    	/// </summary>
    	public FieldDescription LantaNiaSize = new FieldDescription(typeof(SystemBoutStat), "LantaNiaSize", "decimal", 18, FieldDescription.fieldProp.Empty);
    	public FieldDescription GpsRaw01Size = new FieldDescription(typeof(SystemBoutStat), "GpsRaw01Size", "decimal", 18, FieldDescription.fieldProp.Empty);
    	public FieldDescription LantaNiaAvSpace = new FieldDescription(typeof(SystemBoutStat), "LantaNiaAvSpace", "decimal", 18, FieldDescription.fieldProp.Empty);
    	public FieldDescription GpsRaw01AvSpace = new FieldDescription(typeof(SystemBoutStat), "GpsRaw01AvSpace", "decimal", 18, FieldDescription.fieldProp.Empty);

		FieldDescription[] _fd = null;

		public CTableSystemBoutStat(CDatabaseLantania db) :base(db) {
			// Change logging is off for this table.
			IsChangesLog = false;
		}
		
		public override FieldDescription[] GetFieldsDescription()  {
			if(_fd == null) {
				_fd = new FieldDescription[] {
					id,Day,LantaNiaSize,GpsRaw01Size,LantaNiaAvSpace,GpsRaw01AvSpace
				};
			}
			return _fd;
		} //GetFieldsDescription

	} // class CTableSystemBoutStat

} // namespace NortaTro
