/*
 * Business object for a message type with an id and a Name. Name starts as an empty string and is
 * written through SetProperty.
 */
using Dataset;


namespace NortaTro {
	using global::System.Xml.Serialization;
	
///<summary>
/// DataAccess
///</summary>

public class MessageType : BObject, B1Object {

	public MessageType() { }
	public MessageType(CTableMessageType t) : base(t) { }

	[XmlAttribute]
	public int id { get; set; }

	[XmlAttribute]
	public string Name  {
		get { return _name; }
		set { SetProperty(ref _name, value); }
	} string _name = "";



} // MessageType

} // NortaTro
