/*
 * Defines the table and the row class for Commands. CTableCommands lists seven field descriptions
 * and keeps rows in a MemCash cache. Each Commands row exposes its columns as properties whose
 * setters go through SetProperty. Because Commands implements B1Object, the base class caches
 * these rows by id. Device resolves DeviceId through the parent database's Device table.
 */
using Dataset;
using System;
using System.Linq.Expressions;

namespace NortaTro
{
    public class CTableCommands : CTable<Commands,CDatabaseLantania>
    {
        /// <summary>
        /// No field here is flagged InPrimaryKey; the id-keyed cache set up by the base class does
        /// not use the primary-key sort.
        /// </summary>
        public FieldDescription id = new FieldDescription(typeof(Commands), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public FieldDescription DeviceId = new FieldDescription(typeof(Commands), "DeviceId", "int", 0, FieldDescription.fieldProp.ForeignKey);
        public FieldDescription SendAfter = new FieldDescription(typeof(Commands), "SendAfter", "DateTime", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription CmdText = new FieldDescription(typeof(Commands), "CmdText", "string", 256, FieldDescription.fieldProp.Empty);
        public FieldDescription CmdTime = new FieldDescription(typeof(Commands), "CmdTime", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription AnsText = new FieldDescription(typeof(Commands), "AnsText", "string", 256, FieldDescription.fieldProp.Nullable);
        public FieldDescription AnsTime = new FieldDescription(typeof(Commands), "AnsTime", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
 
        /// <summary>
        /// The array is built on the first call and reused afterwards, so every caller gets the
        /// same array in declaration order.
        /// </summary>
        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                _fd = new FieldDescription[]{ id,DeviceId,SendAfter,CmdText,CmdTime,AnsText,AnsTime};
            }
            return _fd;
            
        }

        private FieldDescription[] _fd;

        private CTableCommands()
            : base()
        {
        }

        public CTableCommands(CDatabaseLantania db)
            : base(db)
        {
            // Change logging is turned off after the base constructor has already created the
            // cache.
            IsChangesLog = false;
        }

        public override CasheType GetCashType()
        {
            return CasheType.MemCash;
            }
    }

    public class Commands : BObject, B1Object 
    {
        public Commands() : base() { }
        public Commands(CTableCommands t) : base(t) { }

        private Int32 _deviceId;
        /// <summary>
        /// A new command gets the current local time as SendAfter. CmdTime, AnsText and AnsTime
        /// start null.
        /// </summary>
        private DateTime _sendAfter = DateTime.Now;
        private String _cmdText = "";
        private Nullable<DateTime> _cmdTime = null;
        private String _ansText = null;
        private Nullable<DateTime> _ansTime = null;
        [System.Xml.Serialization.XmlAttribute]
        public Int32 id { get; set; }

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
                // The device is looked up on every read through the table stored in _table, so the
                // row must belong to a table, as rows from NewInstance do.
                return ((CDatabaseLantania)_table.parentDataBase).Device.GetById(_deviceId);
            }
            // Assigning null stores 0 as the device id.
            set { DeviceId = value == null ? 0 : value.id; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public DateTime SendAfter
        {
            get { return _sendAfter; }
            set { SetProperty(ref _sendAfter, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public String CmdText
        {
            get { return _cmdText; }
            set { SetProperty(ref _cmdText, value); }
        }

        [System.Xml.Serialization.XmlElement]
        public Nullable<DateTime> CmdTime
        {
            get { return _cmdTime; }
            set { SetProperty(ref _cmdTime, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public String AnsText
        {
            get { return _ansText; }
            set { SetProperty(ref _ansText, value); }
        }

        [System.Xml.Serialization.XmlElement]
        public Nullable<DateTime> AnsTime
        {
            get { return _ansTime; }
            set { SetProperty(ref _ansTime, value); }
        }
    }
}
