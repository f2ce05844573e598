/*
 * Holds both the table description and the business object for MainteanceVoltage. The table
 * declares only two columns, an identity and a foreign key. GetCashType picks NowCash rather than
 * the MemCash used by the device tables. The object's Mainteance property stores the key and
 * resolves it on every read through the parent database.
 */
using Dataset;


namespace NortaTro {
	using global::System.Xml.Serialization;

	// ----------- MainteanceVoltage
	public class CTableMainteanceVoltage: CTable<MainteanceVoltage,CDatabaseLantania> {
		// private
		private CTableMainteanceVoltage() {}

		public FieldDescription id = new FieldDescription(typeof(MainteanceVoltage), "id", "int", 0, FieldDescription.fieldProp.Identity);
		/// <summary>
		/// MainteanceId is a ForeignKey without Nullable.
		/// </summary>
		public FieldDescription MainteanceId = new FieldDescription(typeof(MainteanceVoltage), "MainteanceId", "int", 0, FieldDescription.fieldProp.ForeignKey);

		FieldDescription[] _fd = null;

		public CTableMainteanceVoltage(CDatabaseLantania db) :base(db) {
			IsChangesLog = false;
		}

		public override FieldDescription[] GetFieldsDescription()  {
			if(_fd == null) {
				_fd = new FieldDescription[] {
					id,MainteanceId
				};
			}
			return _fd;
		} //GetFieldsDescription

		public override CasheType GetCashType() {
			// NowCash differs from the MemCash mode returned by CTableDevice and CTableDeviceIcon.
			return CasheType.NowCash;
		} //GetCashType
	} // class CTableMainteanceVoltage

///<summary>
/// DataAccess
///</summary>

public class MainteanceVoltage : BObject, B1Object {

	public MainteanceVoltage() { }
	public MainteanceVoltage(CTableMainteanceVoltage t) : base(t) { }

	[XmlAttribute]
	public int id { get; set; }



	[XmlAttribute]
	public int MainteanceId  {
		get { return _mainteanceId; }
		set { SetProperty(ref _mainteanceId, value); }
	} int _mainteanceId;


	[XmlIgnore]
	public Mainteance Mainteance {
		// Each read makes a new GetById call on the Mainteance table, and nothing is cached on the
		// object.
		get { return ((CDatabaseLantania)_table.parentDataBase).Mainteance.GetById(_mainteanceId); }
		// Assigning null stores 0.
		set { MainteanceId = (value == null ? 0 : value.id); }
	}



} // MainteanceVoltage

} // NortaTro
