/*
 * Represents one session row: user id, session id, start and last-activity times, client address,
 * cookie and a second, primary user id. User and PrimaryUser resolve their ids through the same
 * user table of the parent database on each read, and assigning null to either stores 0.
 */
using System;
using System.Data.Common;



namespace NortaTro
{
    public class Session : Dataset.BObject, Dataset.B1Object
    {
        public Session() { }
        public Session(CTableSession t) : base(t) { }

        [System.Xml.Serialization.XmlAttribute]public int id { get; set; }
        int _userId;
        [System.Xml.Serialization.XmlAttribute]
        public int UserId
        {
            get { return _userId; }
            set { SetProperty(ref _userId, value); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public User User
        {
            get {return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_userId);}
            set {UserId = value == null ? 0 : value.id;}
        }

        public string UserName
        {
            get
            {
                // Returns "" rather than null when the id has no match, and performs the lookup
                // twice when it does.
                if (User != null) return User.username; else return "";
            }
        }

        /// <summary>
        /// SessionId and Cookie start as "" so they read non-null until set, while IP has no
        /// default and starts null.
        /// </summary>
        string _sessionId = "";
        [System.Xml.Serialization.XmlAttribute]
        public string SessionId
        {
            get { return _sessionId; }
            set { SetProperty(ref _sessionId, value); }
        }

        /// <summary>
        /// Defaults to the local time at construction, so a row that is never assigned a value
        /// carries its creation time; LastIn follows the same rule.
        /// </summary>
        DateTime _sessionStart = DateTime.Now;
        [System.Xml.Serialization.XmlAttribute]
        public DateTime SessionStart
        {
            get { return _sessionStart; }
            set { SetProperty(ref _sessionStart, value); }
        }

        string _iP;
        [System.Xml.Serialization.XmlAttribute]
        public string IP
        {
            get { return _iP; }
            set { SetProperty(ref _iP, value); }
        }

        string _cookie = "";
        [System.Xml.Serialization.XmlAttribute]
        public string Cookie
        {
            get { return _cookie; }
            set { SetProperty(ref _cookie, value); }
        }

        int _primaryUserId;
        [System.Xml.Serialization.XmlAttribute]
        public int PrimaryUserId
        {
            get { return _primaryUserId; }
            set { SetProperty(ref _primaryUserId, value); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public User PrimaryUser
        {
            // Resolved through the same user table as User, so both ids index the same records.
            get {return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_primaryUserId);}
            set {PrimaryUserId = value == null ? 0 : value.id;}
        }

        DateTime _lastIn = DateTime.Now;
        [System.Xml.Serialization.XmlAttribute]
        public DateTime LastIn
        {
            get { return _lastIn; }
            set { SetProperty(ref _lastIn, value); }
        }

    }
}
