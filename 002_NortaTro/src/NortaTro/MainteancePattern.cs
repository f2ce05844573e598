/*
 * Holds one MainteancePattern row in memory. It has a name, a TypeId link to a MainteanceType, an
 * AlertCount, a MainteanceName and MainteanceText, and three alert spans named for days, mileage
 * and motoage. Every column except id changes through the base SetProperty. The Type property
 * turns TypeId into an object through the MainteanceType table of the owning CDatabaseLantania.
 * Strings start as empty text rather than null, and numbers at 0.
 */
using System;
using Dataset;

using System.Xml.Serialization;

namespace NortaTro
{
    public class MainteancePattern : BObject, B1Object
    {
        private int _typeId = 0;
        private int _alertCount = 0;
        private string _name = "";
        private string _mainteanceName = "";
        private string _mainteanceText = "";
        private int _alertSpanDays = 0;
        private int _alertSpanMileage = 0;
        private int _alertSpanMotoage = 0;

        public MainteancePattern() { ; }

        /// <summary>
        /// Passes the table to BObject; the Type getter reaches the database through
        /// _table.parentDataBase.
        /// </summary>
        public MainteancePattern(CTableMainteancePattern t)
            : base(t)
        {
        }

        /// <summary>
        /// Plain auto-property, so setting id skips SetProperty.
        /// </summary>
        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                SetProperty(ref _name, value);
            }
        }
        [XmlAttribute]
        public int TypeId
        {
            get
            {
                return _typeId;
            }
            set
            {
                SetProperty(ref _typeId, value);
            }
        }
        /// <summary>
        /// XmlIgnore leaves the object out of XML, where TypeId stands for it. Each read calls
        /// GetById, and assigning null stores 0.
        /// </summary>
        [XmlIgnore]
        public MainteanceType Type
        {
            get
            {
                return ((CDatabaseLantania)_table.parentDataBase).MainteanceType.GetById(_typeId);
            }
            set
            {
                TypeId = (value == null) ? 0 : value.id;
            }
        }
        [XmlAttribute]
        public int AlertCount
        {
            get
            {
                return _alertCount;
            }
            set
            {
                SetProperty(ref _alertCount, value);
            }
        }
        [XmlAttribute]
        public string MainteanceName
        {
            get
            {
                return _mainteanceName;
            }
            set
            {
                SetProperty(ref _mainteanceName, value);
            }
        }
        [XmlAttribute]
        public string MainteanceText
        {
            get
            {
                return _mainteanceText;
            }
            set
            {
                SetProperty(ref _mainteanceText, value);
            }
        }
        [XmlAttribute]
        public int AlertSpanDays
        {
            get
            {
                return _alertSpanDays;
            }
            set
            {
                SetProperty(ref _alertSpanDays, value);
            }
        }
        /// <summary>
        /// AlertSpanMileage and AlertSpanMotoage are plain ints with no scaled text form, unlike
        /// the span columns in MainteanceMileage and MainteanceMotoage.
        /// </summary>
        [XmlAttribute]
        public int AlertSpanMileage
        {
            get
            {
                return _alertSpanMileage;
            }
            set
            {
                SetProperty(ref _alertSpanMileage, value);
            }
        }
        [XmlAttribute]
        public int AlertSpanMotoage
        {
            get
            {
                return _alertSpanMotoage;
            }
            set
            {
                SetProperty(ref _alertSpanMotoage, value);
            }
        }

    }
}
