/*
 * Holds a two-column row, Date and LastId, with no id property and without the B1Object interface
 * that the other entity classes here implement; Date defaults to the time of construction.
 */
namespace NortaTro {
	using System;
	using Dataset;

    public class MileageState : BObject {
        int _lastId;
        DateTime _date = DateTime.Now;

        public MileageState() {
        }

        public MileageState(CTableMileageState t) : base(t) {
        }

        [System.Xml.Serialization.XmlAttribute]
        public DateTime Date {
            get {
                return _date;
            }
            set {
                SetProperty(ref _date, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int LastId {
            get {
                return _lastId;
            }
            set {
                SetProperty(ref _lastId, value);
            }
        }
    }
}
