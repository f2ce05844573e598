/*
 * Describes the 37 columns of the Device table. Every FieldDescription is created with the
 * instance and is checked at once against a Device property of the same name. A renamed property
 * therefore throws when this table is built. GetFieldsDescription lists the fields in declaration
 * order and caches that array. Change logging is on for the table, and some columns also carry the
 * ChangesLog flag. GetCashType picks the MemCash mode.
 */
using System;
using Dataset;

namespace NortaTro {
	// ----------- Device
	public class CTableDevice: CTable<Device,CDatabaseLantania> {
		// private
		private CTableDevice() {}

		/// <summary>
		/// Field initializers run before the base constructor, so these descriptors already exist
		/// if the base constructor calls the virtual GetFieldsDescription.
		/// </summary>
		public FieldDescription id = new FieldDescription(typeof(Device), "id", "int", 0, FieldDescription.fieldProp.Identity);
    	public FieldDescription Name = new FieldDescription(typeof(Device), "Name", "string", 128, FieldDescription.fieldProp.Empty);
    	/// <summary>
    	/// Comment is among the columns flagged ChangesLog. The others are GosNum, Marka, OwnerId,
    	/// PhoneUpr, PhoneDevice, TypeId, Plomba and Imei. The flag works together with
    	/// IsChangesLog set to true in the constructor.
    	/// </summary>
    	public FieldDescription Comment = new FieldDescription(typeof(Device), "Comment", "string", 256, FieldDescription.fieldProp.Nullable | FieldDescription.fieldProp.ChangesLog);
    	public FieldDescription GosNum = new FieldDescription(typeof(Device), "GosNum", "string", 256, FieldDescription.fieldProp.Nullable | FieldDescription.fieldProp.ChangesLog);
    	public FieldDescription Marka = new FieldDescription(typeof(Device), "Marka", "string", 256, FieldDescription.fieldProp.Nullable | FieldDescription.fieldProp.ChangesLog);
    	/// <summary>
    	/// Int, bool and DateTime columns pass 0 as Size, while string and decimal columns pass a
    	/// nonzero size.
    	/// </summary>
    	public FieldDescription Taxi = new FieldDescription(typeof(Device), "Taxi", "bool", 0, FieldDescription.fieldProp.Empty);
    	public FieldDescription TrackColor = new FieldDescription(typeof(Device), "TrackColor", "string", 15, FieldDescription.fieldProp.Empty);
    	public FieldDescription TrackThickness = new FieldDescription(typeof(Device), "TrackThickness", "int", 0, FieldDescription.fieldProp.Empty);
    	public FieldDescription TrackTransparency = new FieldDescription(typeof(Device), "TrackTransparency", "string", 15, FieldDescription.fieldProp.Empty);
    	/// <summary>
    	/// OwnerId is the only column here that combines Nullable, ForeignKey and ChangesLog.
    	/// </summary>
    	public FieldDescription OwnerId = new FieldDescription(typeof(Device), "OwnerId", "int", 0, FieldDescription.fieldProp.Nullable | FieldDescription.fieldProp.ForeignKey | FieldDescription.fieldProp.ChangesLog);
    	/// <summary>
    	/// IconId is Nullable but not flagged ForeignKey, unlike OwnerId and TypeId.
    	/// </summary>
    	public FieldDescription IconId = new FieldDescription(typeof(Device), "IconId", "int", 0, FieldDescription.fieldProp.Nullable);
    	public FieldDescription PhoneUpr = new FieldDescription(typeof(Device), "PhoneUpr", "string", 16, FieldDescription.fieldProp.Nullable | FieldDescription.fieldProp.ChangesLog);
    	public FieldDescription PhoneDevice = new FieldDescription(typeof(Device), "PhoneDevice", "string", 16, FieldDescription.fieldProp.Nullable | FieldDescription.fieldProp.ChangesLog);
    	public FieldDescription NormaKm = new FieldDescription(typeof(Device), "NormaKm", "decimal", 18, FieldDescription.fieldProp.Empty);
    	public FieldDescription PhoneTaxi = new FieldDescription(typeof(Device), "PhoneTaxi", "string", 16, FieldDescription.fieldProp.Empty);
    	public FieldDescription TimeZone = new FieldDescription(typeof(Device), "TimeZone", "int", 0, FieldDescription.fieldProp.Empty);
    	public FieldDescription DayOffset = new FieldDescription(typeof(Device), "DayOffset", "int", 0, FieldDescription.fieldProp.Empty);
    	/// <summary>
    	/// TypeId is a ForeignKey without Nullable, so it is described as always holding a value.
    	/// </summary>
    	public FieldDescription TypeId = new FieldDescription(typeof(Device), "TypeId", "int", 0, FieldDescription.fieldProp.ForeignKey | FieldDescription.fieldProp.ChangesLog);
    	public FieldDescription Icon = new FieldDescription(typeof(Device), "Icon", "string", 50, FieldDescription.fieldProp.Nullable);
    	public FieldDescription MotorAsAcc = new FieldDescription(typeof(Device), "MotorAsAcc", "bool", 0, FieldDescription.fieldProp.Empty);
    	/// <summary>
    	/// LowAcc and HiAcc pass 4 as Size, while the other decimal columns pass 18.
    	/// </summary>
    	public FieldDescription LowAcc = new FieldDescription(typeof(Device), "LowAcc", "decimal", 4, FieldDescription.fieldProp.Empty);
    	public FieldDescription HiAcc = new FieldDescription(typeof(Device), "HiAcc", "decimal", 4, FieldDescription.fieldProp.Empty);
    	public FieldDescription Plomba = new FieldDescription(typeof(Device), "Plomba", "string", 10, FieldDescription.fieldProp.Nullable | FieldDescription.fieldProp.ChangesLog);
    	public FieldDescription Imei = new FieldDescription(typeof(Device), "Imei", "string", 15, FieldDescription.fieldProp.Nullable | FieldDescription.fieldProp.ChangesLog);
    	public FieldDescription Number = new FieldDescription(typeof(Device), "Number", "int", 0, FieldDescription.fieldProp.Nullable);
    	public FieldDescription fwVersion = new FieldDescription(typeof(Device), "fwVersion", "string", 50, FieldDescription.fieldProp.Nullable);
    	public FieldDescription hwVersion = new FieldDescription(typeof(Device), "hwVersion", "string", 50, FieldDescription.fieldProp.Nullable);
    	public FieldDescription NormaKc = new FieldDescription(typeof(Device), "NormaKc", "int", 0, FieldDescription.fieldProp.Empty);
    	public FieldDescription NormaKd = new FieldDescription(typeof(Device), "NormaKd", "int", 0, FieldDescription.fieldProp.Empty);
    	public FieldDescription NormaZm = new FieldDescription(typeof(Device), "NormaZm", "decimal", 18, FieldDescription.fieldProp.Empty);
    	public FieldDescription NormaZc = new FieldDescription(typeof(Device), "NormaZc", "int", 0, FieldDescription.fieldProp.Empty);
    	public FieldDescription NormaZd = new FieldDescription(typeof(Device), "NormaZd", "int", 0, FieldDescription.fieldProp.Empty);
    	public FieldDescription UseNormaZ = new FieldDescription(typeof(Device), "UseNormaZ", "bool", 0, FieldDescription.fieldProp.Empty);
    	public FieldDescription UserSIM = new FieldDescription(typeof(Device), "UserSIM", "bool", 0, FieldDescription.fieldProp.Empty);
    	public FieldDescription Dut = new FieldDescription(typeof(Device), "Dut", "int", 0, FieldDescription.fieldProp.Empty);
    	public FieldDescription FuelTank = new FieldDescription(typeof(Device), "FuelTank", "int", 0, FieldDescription.fieldProp.Nullable);
    	/// <summary>
    	/// DataReg closes both the field list and the array built below, so it is the last column.
    	/// </summary>
    	public FieldDescription DataReg = new FieldDescription(typeof(Device), "DataReg", "DateTime", 0, FieldDescription.fieldProp.Empty);

		FieldDescription[] _fd = null;

		/// <summary>
		/// Setting IsChangesLog to true turns on change logging for this table.
		/// </summary>
		public CTableDevice(CDatabaseLantania db) :base(db) {
			IsChangesLog = true;
		}
		
		public override FieldDescription[] GetFieldsDescription()  {
			// The array is built only on the first call. Adding a field means declaring it above
			// and also adding it to this list.
			if(_fd == null) {
				_fd = new FieldDescription[] {
					id,Name,Comment,GosNum,Marka,Taxi,TrackColor,TrackThickness,TrackTransparency,OwnerId,IconId,PhoneUpr,PhoneDevice,NormaKm,PhoneTaxi,TimeZone,DayOffset,TypeId,Icon,MotorAsAcc,LowAcc,HiAcc,Plomba,Imei,Number,fwVersion,hwVersion,NormaKc,NormaKd,NormaZm,NormaZc,NormaZd,UseNormaZ,UserSIM,Dut,FuelTank,DataReg
				};
			}
			return _fd;
		} //GetFieldsDescription

		/// <summary>
		/// MemCash is the cache mode this table asks the base table to use. CTableDeviceIcon
		/// chooses the same mode.
		/// </summary>
		public override CasheType GetCashType() {
			return CasheType.MemCash;
		} //GetCashType
	} // class CTableDevice

} // namespace NortaTro
