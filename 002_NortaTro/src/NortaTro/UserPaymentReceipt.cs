/*
 * Holds one UserPaymentReceipt row in memory, keyed by UserId rather than an id property. Unlike
 * the other row classes here, it derives from BObject without B1Object. Every column changes
 * through the base SetProperty. The User property turns UserId into an object through the User
 * table of the owning CDatabaseLantania.
 */
using System;
using Dataset;

using System.Xml.Serialization;

namespace NortaTro
{
    public class UserPaymentReceipt : BObject
    {
        private int _userId = 0;
        private string _subject = null;
        private string _name = null;
        private string _address = null;
        /// <summary>
        /// Starts at the local clock time when the object is created, so a new receipt has a date
        /// even if none is assigned.
        /// </summary>
        private DateTime _dateTime = DateTime.Now;
        private string _sum = null;

        public UserPaymentReceipt() { ; }
        public UserPaymentReceipt(CTableUserPaymentReceipt t)
            : base(t)
        {
        }
       
        [XmlAttribute]
        public int UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                SetProperty(ref _userId, value);
            }
        }
        /// <summary>
        /// XmlIgnore keeps the User object out of XML. Reading calls GetById each time, and
        /// assigning null stores UserId 0.
        /// </summary>
        [XmlIgnore]
        public User User
        {
            get
            {
                return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_userId);
            }
            set
            {
                UserId = (value == null) ? 0 : value.id;
            }
        }
        
        [XmlAttribute]
        public string Subject
        {
            get
            {
                return _subject;
            }
            set
            {
                SetProperty(ref _subject, value);
            }
        }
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
        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                SetProperty(ref _address, value);
            }
        }
        [XmlAttribute]
        public DateTime DateTime
        {
            get
            {
                return _dateTime;
            }
            set
            {
                SetProperty(ref _dateTime, value);
            }
        }
        /// <summary>
        /// Sum is held as text, not a number, and starts as null.
        /// </summary>
        [XmlAttribute]
        public string Sum
        {
            get
            {
                return _sum;
            }
            set
            {
                SetProperty(ref _sum, value);
            }
        }

    }
}
