/*
 * Business object for an icon with a name, a comment and two images that go through SetProperty.
 * Both images are left out of XML serialization, while the id, name and comment are written as
 * attributes. GetByName looks an icon up by its exact name through the table on a given database.
 */
using Dataset;

namespace NortaTro {
	using global::System.Xml.Serialization;
	using global::System.Drawing;

	///<summary>
	/// DataAccess
	///</summary>

	public class DeviceIcon : BObject, B1Object {

		public DeviceIcon() { }
		public DeviceIcon(CTableDeviceIcon t) : base(t) { }

		[XmlAttribute]
		public int id { get; set; }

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

		/// <summary>
		/// XmlIgnore keeps the Image values out of the XML, so a serialized icon carries no picture
		/// data.
		/// </summary>
		[XmlIgnore]
		public Image Pic1  {
			get { return _pic1; }
			set { SetProperty(ref _pic1, value); }
		} Image _pic1;

		[XmlIgnore]
		public Image Pic2  {
			get { return _pic2; }
			set { SetProperty(ref _pic2, value); }
		} Image _pic2;

		// custom methods
		public static DeviceIcon GetByName(string name, CDatabaseLantania db)
		{
			// A null or empty name returns null at once, without querying the table.
			if (string.IsNullOrEmpty(name))
				return null;

			// The expression compares names with ==, so the match is exact on the string.
			var result = db.DeviceIcon.GetObjectByExpr(di => di.Name == name);
			if (result == null)
				return null;

			return result;
		}
	}

} // NortaTro
