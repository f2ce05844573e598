/*
 * Holds one row of the FirmWare table: Name, Comment, Version, Subversion and the raw Data bytes.
 * DeviceTypeId is resolved by the DeviceType property through the owning CDatabaseLantania. Every
 * column except id assigns through the base SetProperty; id is a plain auto-property.
 */
namespace NortaTro {
    using System;

    using Dataset;


    public class FirmWare : BObject, B1Object {
        string _comment;
        int _deviceTypeId;
        /// <summary>
        /// Name starts empty rather than null, while Comment and Data start null.
        /// </summary>
        string _name = "";
        int _version;
        int _subversion;
        byte[] _data;

        public FirmWare() {
        }
        public FirmWare(CTableFirmWare t) : base(t) {
        }
        [System.Xml.Serialization.XmlAttribute]
        public int id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string Name {
            get {
                return _name;
            }
            set {
                SetProperty(ref _name, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public string Comment {
            get {
                return _comment;
            }
            set {
                SetProperty(ref _comment, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int DeviceTypeId {
            get {
                return _deviceTypeId;
            }
            set {
                SetProperty(ref _deviceTypeId, value);
            }
        }
        /// <summary>
        /// Each read performs a GetById lookup. Assigning null stores 0, not the 1 that Device
        /// stores for its own type.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DeviceType DeviceType {
            get {
                return ((CDatabaseLantania)_table.parentDataBase).DeviceType.GetById(_deviceTypeId);
            }
            set {
                DeviceTypeId = value == null ? 0 : value.id;
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int Version {
            get {
                return _version;
            }
            set {
                SetProperty(ref _version, value);
            }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int Subversion {
            get {
                return _subversion;
            }
            set {
                SetProperty(ref _subversion, value);
            }
        }
        /// <summary>
        /// XmlSerializer writes a byte[] attribute as base64 text, so the whole Data array ends up
        /// inside one attribute value.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public byte[] Data {
            get {
                return _data;
            }
            set {
                SetProperty(ref _data, value);
            }
        }
    }
}
