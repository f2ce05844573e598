using System;
using System.Xml.Serialization;
using Dataset;

namespace NortaTro
{
    /// <summary>Текст по умолчанию, показываемый в suoc, технологический и тд
    /// </summary>
    public class Utext : BObject, B1Object
    {
        /// <summary> Номер печатной формы
        /// </summary>
        int _nom = 0;
        [XmlAttribute]
        public int Nom
        {
            get { return _nom; }
            set { SetProperty(ref _nom, value); }
        }
        [XmlAttribute]
        public int id { get; set; }
        int _traksId = 0;
        string _textRow = "";
        [XmlAttribute]
        public string TextRow
        {
            get { return _textRow; }
            set { SetProperty(ref _textRow, value); }
        }
        /// <summary>
        /// Defaults to the local time at which the object was created.
        /// </summary>
        DateTime _dat1 = DateTime.Now;
        [XmlAttribute]
        public DateTime Dat1
        {
            get { return _dat1; }
            set { SetProperty(ref _dat1, value); }
        }

        [XmlAttribute]
        public int TraksId
        {
            get { return _traksId; }
            set { SetProperty(ref _traksId, value); }
        }

        /// <summary>
        /// Kept out of XML; only TraksId is serialized for the link.
        /// </summary>
        [XmlIgnore]
        public Trak Trak
        {
            // Resolved on every read through the owning table's database, cast to CDatabaseLantania,
            // so it needs an object bound to a table.
            get { return ((CDatabaseLantania)_table.parentDataBase).Trak.GetById(_traksId); }
            // Null clears the link by storing 0 in TraksId.
            set { TraksId = value == null ? 0 : value.id; }
        }

        int _deviceId = 0;
        [XmlAttribute]
        public int DeviceId
        {
            get { return _deviceId; }
            set { SetProperty(ref _deviceId, value); }
        }

        public Utext() { }
        public Utext(CTableUtext t)
            : base(t)
        {
        }

    }
}
