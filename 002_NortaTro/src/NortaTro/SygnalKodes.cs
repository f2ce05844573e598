/*
 * Holds one row of the SygnalKodes table, pairing an integer Kod with a Name; Name starts as an
 * empty string, both assign through SetProperty, and id is a plain auto-property.
 */
namespace NortaTro {
	using Dataset;

    public class SygnalKodes : BObject, B1Object {
        int _kod;
        string _name="";

		public SygnalKodes() {
		}

		public SygnalKodes(CTableSygnalKodes t) : base(t) { 
		}
		
		[System.Xml.Serialization.XmlAttribute]
		public int	id {get; set;}

		[System.Xml.Serialization.XmlAttribute]
		public int	Kod {
			get {
				return _kod;
				}
			set {
				SetProperty(ref _kod, value);
				}
			}
		[System.Xml.Serialization.XmlAttribute]
		public string	Name {
			get {
				return _name;
				}
			set {
				SetProperty(ref _name, value);
				}
			}
		
	}
}
