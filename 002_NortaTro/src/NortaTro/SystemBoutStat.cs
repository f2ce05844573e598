/*
 * Business object for one SystemBoutStat row: a Day and four decimal values, each written through
 * SetProperty. All properties are serialized as XML attributes.
 */
using Dataset;


namespace NortaTro {
	using global::System.Xml.Serialization;
	
///<summary>
/// DataAccess
///</summary>

public class SystemBoutStat : BObject, B1Object {

	public SystemBoutStat() { }
	public SystemBoutStat(CTableSystemBoutStat t) : base(t) { }

	[XmlAttribute]
	public int id { get; set; }

	[XmlAttribute]
	public System.DateTime Day  {
		get { return _day; }
		set { SetProperty(ref _day, value); }
	} System.DateTime _day = System.DateTime.Now;

	[XmlAttribute]
	public decimal LantaNiaSize  {
		get { return _lantaNiaSize; }
		set { SetProperty(ref _lantaNiaSize, value); }
	} decimal _lantaNiaSize;

	[XmlAttribute]
	public decimal GpsRaw01Size  {
		get { return _gpsRaw01Size; }
		set { SetProperty(ref _gpsRaw01Size, value); }
	} decimal _gpsRaw01Size;

	[XmlAttribute]
	public decimal LantaNiaAvSpace  {
		get { return _lantaNiaAvSpace; }
		set { SetProperty(ref _lantaNiaAvSpace, value); }
	} decimal _lantaNiaAvSpace;

	[XmlAttribute]
	public decimal GpsRaw01AvSpace  {
		get { return _gpsRaw01AvSpace; }
		set { SetProperty(ref _gpsRaw01AvSpace, value); }
	} decimal _gpsRaw01AvSpace;



} // SystemBoutStat

} // NortaTro
