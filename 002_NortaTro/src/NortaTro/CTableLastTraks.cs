/*
 * Defines the table and row class that pair a device with a nullable LastData time and a TrakId.
 * These rows have no id, so the base class keeps them in a MemCash sorted list ordered by the
 * primary key DeviceId rather than in an id dictionary. Device and Trak resolve their ids through
 * the parent database's tables on each read.
 */
using Dataset;
using System;
using System.Linq.Expressions;

namespace NortaTro
{
    public class CTableLastTraks : CTable<LastTraks, CDatabaseLantania>
    {
        /// <summary>
        /// DeviceId is the only InPrimaryKey field, so it alone decides the cache sort order that
        /// CashInit sets.
        /// </summary>
        public FieldDescription DeviceId = new FieldDescription(typeof(LastTraks), "DeviceId", "int", 0, FieldDescription.fieldProp.ForeignKey | FieldDescription.fieldProp.InPrimaryKey);
        public FieldDescription LastData = new FieldDescription(typeof(LastTraks), "LastData", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription TrakId = new FieldDescription(typeof(LastTraks), "TrakId", "int", 0, FieldDescription.fieldProp.ForeignKey | FieldDescription.fieldProp.Main);
 
        /// <summary>
        /// The base constructor already calls this through GetPrimaryKeysList. The field
        /// initializers have run by then, so the array built here is complete.
        /// </summary>
        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                _fd = new FieldDescription[]{ DeviceId,LastData,TrakId};
            }
            return _fd;
            
        }

        private FieldDescription[] _fd;

        private CTableLastTraks()
            : base()
        {
        }

        public CTableLastTraks(CDatabaseLantania db)
            : base(db)
        {
            IsChangesLog = false;
        }

        public override CasheType GetCashType()
        {
            return CasheType.MemCash;
            }
    }

    public class LastTraks : BObject 
    {
        public LastTraks() : base() { }
        public LastTraks(CTableLastTraks t) :base(t) { }

        private Int32 _deviceId;
        private Nullable<DateTime> _lastData = null;
        private Int32 _trakId;
        [System.Xml.Serialization.XmlAttribute]
        public Int32 DeviceId
        {
            get { return _deviceId; }
            set { SetProperty(ref _deviceId, value); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Device Device
        {
            get{ 
                return ((CDatabaseLantania)_table.parentDataBase).Device.GetById(_deviceId);
            }
            set { DeviceId = value == null ? 0 : value.id; }
        }

        [System.Xml.Serialization.XmlElement]
        public Nullable<DateTime> LastData
        {
            get { return _lastData; }
            set { SetProperty(ref _lastData, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public Int32 TrakId
        {
            get { return _trakId; }
            set { SetProperty(ref _trakId, value); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Trak Trak
        {
            get
            {
                // As with Device, the lookup runs on each read and a null assignment stores 0.
                return ((CDatabaseLantania)_table.parentDataBase).Trak.GetById(_trakId);
            }
            set { TrakId = value == null ? 0 : value.id; }
        }
    }
}
