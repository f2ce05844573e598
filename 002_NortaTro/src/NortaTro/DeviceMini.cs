/*
 * Business object for a reduced device view that holds a subset of the Device columns and also a
 * DeviceId. Stored properties write through SetProperty. Device and DeviceType keep only their ids
 * and resolve them through the owning table's parent database on every read. New objects start
 * with TrackColor "ff0000", TrackThickness 1 and TypeId 1.
 */
using Dataset;


namespace NortaTro {
	using global::System.Xml.Serialization;
	
///<summary>
/// DataAccess
///</summary>

public class DeviceMini : BObject, B1Object {

	public DeviceMini() { }
	public DeviceMini(CTableDeviceMini t) : base(t) { }

	[XmlAttribute]
	public int id { get; set; }



	[XmlAttribute]
	public int DeviceId  {
		get { return _deviceId; }
		set { SetProperty(ref _deviceId, value); }
	} int _deviceId;


	[XmlIgnore]
	public Device Device {
		// Each read makes a fresh GetById call on the Device table.
		get { return ((CDatabaseLantania)_table.parentDataBase).Device.GetById(_deviceId); }
		// Assigning null stores 0.
		set { DeviceId = (value == null ? 0 : value.id); }
	}


	[XmlAttribute]
	public string Name  {
		get { return _name; }
		set { SetProperty(ref _name, value); }
	} string _name = "";

	[XmlAttribute]
	public string Comment  {
		get { return _comment; }
		set { SetProperty(ref _comment, value); }
	} string _comment;

	[XmlAttribute]
	public string GosNum  {
		get { return _gosNum; }
		set { SetProperty(ref _gosNum, value); }
	} string _gosNum;

	[XmlAttribute]
	public string Marka  {
		get { return _marka; }
		set { SetProperty(ref _marka, value); }
	} string _marka;

	[XmlAttribute]
	public string TrackColor  {
		get { return _trackColor; }
		set { SetProperty(ref _trackColor, value); }
	} string _trackColor = "ff0000";

	[XmlAttribute]
	public int TrackThickness  {
		get { return _trackThickness; }
		set { SetProperty(ref _trackThickness, value); }
	} int _trackThickness = 1;


	[XmlAttribute]
	public int IconId  {
		get { return _iconId; }
		set { SetProperty(ref _iconId, value); }
	} int _iconId;

	[XmlAttribute]
	public string Icon  {
		get { return _icon; }
		set { SetProperty(ref _icon, value); }
	} string _icon;

	[XmlAttribute]
	public string PhoneUpr  {
		get { return _phoneUpr; }
		set { SetProperty(ref _phoneUpr, value); }
	} string _phoneUpr;

	[XmlAttribute]
	public int TypeId  {
		get { return _typeId; }
		set { SetProperty(ref _typeId, value); }
	} int _typeId = 1;


	[XmlIgnore]
	public DeviceType DeviceType {
		get { return ((CDatabaseLantania)_table.parentDataBase).DeviceType.GetById(_typeId); }
		// Unlike the other relation setters, null stores 1 here, not 0. A cleared type therefore
		// falls back to type id 1.
		set { TypeId = (value == null ? 1 : value.id); }
	}


	[XmlAttribute]
	public string PhoneDevice  {
		get { return _phoneDevice; }
		set { SetProperty(ref _phoneDevice, value); }
	} string _phoneDevice;

	[XmlAttribute]
	public decimal NormaKm  {
		get { return _normaKm; }
		// NormaKm starts at 0 until it is set.
		set { SetProperty(ref _normaKm, value); }
	} decimal _normaKm;



} // DeviceMini

} // NortaTro
