/*
 * Represents a map object with a name, a type, an owner, a position and a visibility box around
 * that position. North, South, East and West are computed from Lat, Lng and Indent (in metres)
 * whenever their stored value is 0. Save2 zeroes all four bounds before calling the base Save2, so
 * the next read of each bound computes it again from the current coordinates. The bound setters
 * store values directly instead of going through SetProperty.
 */
namespace NortaTro {
    using System;
    using System.Xml.Serialization;
    using System.Linq.Expressions;
    using Dataset;

    public class GeoObject : BObject, B1Object {
        #region Свойства

        [XmlAttribute]
        public int id { get; set; }


        private string _name = "";
        [XmlAttribute]
        public string Name {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }
        /// <summary>
        /// Starts as a single space, and Save2 puts a space back when Description is null or empty,
        /// so it is never empty when it reaches the base save.
        /// </summary>
        private string _description = " ";
        [XmlAttribute]
        public string Description {
            get { return _description; }
            set { SetProperty(ref _description, value); }
        }

        //id типа объекта на карте
        private int _typeId = 0;
        [XmlAttribute]
        public int TypeId {
            get { return _typeId; }
            set { SetProperty(ref _typeId, value); }
        }
        [XmlIgnore]
        public GeoObjectType GeoObjectType {
            // Looks the type up through the parent database on every read; assigning null stores
            // TypeId 0.
            get { return ((CDatabaseLantania)(object)_table.parentDataBase).GeoObjectType.GetById(_typeId); }
            set { TypeId = value == null ? 0 : value.id; }
        }

        private decimal _lat = 0;
        [XmlAttribute]
        public decimal Lat {
            get { return _lat; }
            set { SetProperty(ref _lat, value); }
        }
        private decimal _lng = 0;
        [XmlAttribute]
        public decimal Lng {
            get { return _lng; }
            set { SetProperty(ref _lng, value); }
        }
        private decimal _north = 0;
        /// <summary>
        /// граница видимости метки - север
        /// </summary>
        [XmlAttribute]
        public decimal North {
            get {
                // Zero means the bound has not been computed. Any one bound at 0 calls CalcBounds,
                // which overwrites all four, including values assigned through the setters. A
                // bound whose real value is 0 is computed again on every read.
                if(_north == 0) { CalcBounds(); }
                return _north;
            }
            set { _north = value; }
        }
        private decimal _south = 0;
        /// <summary>
        /// граница видимости метки - юг
        /// </summary>
        [XmlAttribute]
        public decimal South {
            get {
                if(_south == 0) { CalcBounds(); }
                return _south;
            }
            set { _south = value; }
        }
        private decimal _west = 0;
        /// <summary>
        /// граница видимости метки - запад
        /// </summary>
        [XmlAttribute]
        public decimal West {
            get {
                if(_west == 0) { CalcBounds(); }
                return _west;
            }
            set { _west = value; }
        }
        private decimal _east = 0;
        /// <summary>
        /// граница видимости метки - восток
        /// </summary>
        [XmlAttribute]
        public decimal East {
            get {
                if(_east == 0) { CalcBounds(); }
                return _east;
            }
            set { _east = value; }
        }

        private int _indent = 0;
        /// <summary>
        /// Отступ, в метрах
        /// </summary>
        [XmlAttribute]
        public int Indent {
            get { return _indent; }
            set { SetProperty(ref _indent, value); }
        }

        private int _userId = 0;
        [XmlAttribute]
        public int UserId {
            get { return _userId; }
            set { SetProperty(ref _userId, value); }
        }
        [XmlIgnore]
        public User Owner {
            get { return ((CDatabaseLantania)(object)_table.parentDataBase).User.GetById(_userId); }
            set { UserId = value == null ? 0 : value.id; }
        }

        private int _nom = 0;
        [XmlAttribute]
        public int Nom {
            get { return _nom; }
            set { SetProperty(ref _nom, value); }
        }
        #endregion

        public GeoObject() { }

        public GeoObject(CTableGeoObject t) : base(t) { }

        /// <summary>
        /// Расчитывает границы видимости
        /// </summary>
        private void CalcBounds() {
            // Example: with Indent 1000 this gives indentLat = 1000 / 111120 ≈ 0.0090.
            decimal indentLat = (decimal)Indent / 111120;
            double latRad = (double)Lat * Math.PI / 180;
            // Scaled by the cosine of the latitude, so the east-west offset grows with latitude.
            // At Lat 60 the cosine is 0.5, so singleKmLng is 55560 and Indent 1000 gives indentLng
            // ≈ 0.0180, twice indentLat.
            decimal singleKmLng = 111120 * (decimal)Math.Cos(latRad);

            decimal indentLng = ((decimal)Indent) / singleKmLng;

            // The resulting box is centred on (Lat, Lng), with the latitude offset on north and
            // south and the longitude offset on east and west.
            _north = Lat + indentLat;
            _south = Lat - indentLat;
            _east = Lng + indentLng;
            _west = Lng - indentLng;
        }

        public override void Save2() {
            // всегда пересчитываем границы видимости
            _north = 0;
            _south = 0;
            _west = 0;
            _east = 0;
            if(String.IsNullOrEmpty(Description)) Description = " ";
            base.Save2();
        }
    }
}
