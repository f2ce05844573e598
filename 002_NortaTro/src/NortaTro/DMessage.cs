/*
 * Holds one row of the DMessage table. Each scalar property keeps its value in a private field and
 * assigns through the base SetProperty. Device, Type and Trak resolve the stored ids through the
 * tables of the owning CDatabaseLantania and write back only an id. Those navigation properties
 * carry XmlIgnore, so XML output holds the ids alone.
 */
namespace NortaTro {
    using System;
    using System.Xml.Serialization;
    using Dataset;

    public class DMessage : BObject, B1Object {
        int _deviceId;
        int _typeId;
        string _text;
        int _value;
        int _trackId;
        /// <summary>
        /// A new message gets the local time current when the object is constructed.
        /// </summary>
        DateTime _dateTime = DateTime.Now;
        decimal? _dValue = null;

        public DMessage() {
        }

        public DMessage(CTableDMessage t) : base(t) {
        }
        [XmlAttribute]
        public int id { get; set; }
        [XmlAttribute]
        public DateTime DateTime {
            get {
                return _dateTime;
            }
            set {
                SetProperty(ref _dateTime, value);
            }
        }
        [XmlAttribute]
        public int DeviceId {
            get {
                return _deviceId;
            }
            set {
                SetProperty(ref _deviceId, value);
            }
        }
        /// <summary>
        /// The getter runs a GetById lookup on every read. The setter stores 0 for null and
        /// otherwise the object's id, through DeviceId.
        /// </summary>
        [XmlIgnore]
        public Device Device {
            get {
                return ((CDatabaseLantania)_table.parentDataBase).Device.GetById(_deviceId);
            }
            set {
                DeviceId = value == null ? 0 : value.id;
            }
        }
        [XmlAttribute]
        public int TypeId {
            get {
                return _typeId;
            }
            set {
                SetProperty(ref _typeId, value);
            }
        }
        [XmlIgnore]
        public DMessageType Type {
            get {
                return ((CDatabaseLantania)_table.parentDataBase).DMessageType.GetById(_typeId);
            }
            set {
                TypeId = value == null ? 0 : value.id;
            }
        }
        [XmlAttribute]
        public string Text {
            get {
                return _text;
            }
            set {
                SetProperty(ref _text, value);
            }
        }
        [XmlAttribute]
        public int Value {
            get {
                return _value;
            }
            set {
                SetProperty(ref _value, value);
            }
        }
        /// <summary>
        /// XmlSerializer cannot write a Nullable type as an attribute, so this decimal? is emitted
        /// as a child element instead.
        /// </summary>
        [XmlElement]
        public decimal? DValue {
            get {
                return _dValue;
            }
            set {
                SetProperty(ref _dValue, value);
            }
        }
        [XmlAttribute]
        public int TrackId {
            get {
                return _trackId;
            }
            set {
                SetProperty(ref _trackId, value);
            }
        }

        /// <summary>
        /// Same pattern as Device: the lookup uses _trackId, which backs the TrackId column.
        /// </summary>
        [XmlIgnore]
        public Trak Trak {
            get {
                return ((CDatabaseLantania)_table.parentDataBase).Trak.GetById(_trackId);
            }
            set {
                TrackId = value == null ? 0 : value.id;
            }
        }
    }
}
