/*
 * Defines the table and row class for GeoObjectType, a three-column record with an identity id, a
 * required Name and an optional Kod. The table uses FullMemCash, so rows added or deleted through
 * Save2 are merged into or removed from the id-keyed cache.
 */
using Dataset;
using System;
using System.Linq.Expressions;

namespace NortaTro
{
    public class CTableGeoObjectType : CTable<GeoObjectType,CDatabaseLantania>
    {
        public FieldDescription id = new FieldDescription(typeof(GeoObjectType), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public FieldDescription Name = new FieldDescription(typeof(GeoObjectType), "Name", "string", 128, FieldDescription.fieldProp.Empty);
        public FieldDescription Kod = new FieldDescription(typeof(GeoObjectType), "Kod", "string", 20, FieldDescription.fieldProp.Nullable);
        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                // Created on the first call; later calls return the same array.
                _fd = new FieldDescription[]{ id,Name,Kod};
            }
            return _fd;
            
        }

        private FieldDescription[] _fd;

        private CTableGeoObjectType()
            : base()
        {
        }

        public CTableGeoObjectType(CDatabaseLantania db)
            : base(db)
        {
            IsChangesLog = false;
        }

        public override CasheType GetCashType()
        {
            return CasheType.FullMemCash;
        }
    }

    public class GeoObjectType : BObject, B1Object 
    {
        public GeoObjectType() : base() { }
        public GeoObjectType(CTableGeoObjectType t) : base(t) { }

        /// <summary>
        /// Name starts as an empty string and Kod as null, matching the Empty and Nullable flags of
        /// their descriptions.
        /// </summary>
        private String _name = "";
        private String _kod;
        [System.Xml.Serialization.XmlAttribute]
        public Int32 id { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public String Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public String Kod
        {
            get { return _kod; }
            set { SetProperty(ref _kod, value); }
        }
    }
}
