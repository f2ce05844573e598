/*
 * Keeps the current state of one agent, keyed by DeviceId rather than by an id. Unlike the other
 * business objects here, it does not implement B1Object and has no id property.
 */
using System;

namespace NortaTro
{
    /// <summary>
    /// RnicStatus - текущее состояние агента RNIC, Business Object
    /// </summary>
    public class RnicStatus : Dataset.BObject
    {
        int _deviceId;
        string _rnicId = "";
        int _lastTrackId;
        /// <summary>
        /// New objects start at 1, the "new" state in the RtrStatus summary. RnicId starts as an
        /// empty string rather than null.
        /// </summary>
        int _rtrStatus = 1;

        public RnicStatus() { }
        public RnicStatus(CTableRnicStatus t) : base(t) { }

        [System.Xml.Serialization.XmlAttribute]
        public int DeviceId
        {
            get { return _deviceId; }
            set { base.SetProperty(ref _deviceId, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string RnicId
        {
            get { return _rnicId; }
            set { base.SetProperty(ref _rnicId, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int LastTrackId
        {
            get { return _lastTrackId; }
            set { base.SetProperty(ref _lastTrackId, value); }
        }

        /// <summary>
        /// Состояние RNIC по данным от Автомобильного РТР
        /// 0-выключен, 1-новый, 2-включен
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int RtrStatus
        {
            get { return _rtrStatus; }
            set { base.SetProperty(ref _rtrStatus, value); }
        }
    }
}
