/*
 * Holds one RelayState row, the object form of CTableRelayState's six columns. Writes to the
 * column properties go through SetProperty, except id, which is a plain auto-property. Device and
 * Recipient turn the stored ids into objects by looking them up in the owning database's Device
 * and Recipient tables on every read.
 */
using Dataset;
using System.Xml.Serialization;

namespace NortaTro
{
    public class RelayState : BObject, B1Object
    {
        private int _deviceId;
        private int _recipientId;
        private int _lastTrakId;
        /// <summary>
        /// Starts non-null, and RtrStatus starts at 1, so a fresh row does not get the zero or null
        /// defaults of its other fields.
        /// </summary>
        private string _farId = "";
        private int _rtrStatus = 1;

        public RelayState()
        {
        }
        public RelayState(CTableRelayState t)
            : base(t)
        {
        }

        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public int DeviceId
        {
            get { return _deviceId; }
            set { SetProperty(ref _deviceId, value); }
        }
        [XmlIgnore]
        public Device Device
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).Device.GetById(_deviceId); }
            set { DeviceId = (value == null) ? 0 : value.id; }
        }
        [XmlAttribute]
        public int RecipientId
        {
            get { return _recipientId; }
            set { SetProperty(ref _recipientId, value); }
        }
        [XmlIgnore]
        public Recipient Recipient
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).Recipient.GetById(_recipientId); }
            // Assigning null stores 0 as RecipientId.
            set { RecipientId = (value == null) ? 0 : value.id; }
        }
        [XmlAttribute]
        public string FarId
        {
            get { return _farId; }
            set { SetProperty(ref _farId, value); }
        }
        [XmlAttribute]
        public int LastTrakId
        {
            get { return _lastTrakId; }
            set { SetProperty(ref _lastTrakId, value); }
        }

        [XmlAttribute]
        public int RtrStatus
        {
            get { return _rtrStatus; }
            set { SetProperty(ref _rtrStatus, value); }
        }
    }
}
