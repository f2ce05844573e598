/*
 * Holds one UsersFreeze row in memory: a UserId link, a Freeze number, a Reason, two nullable
 * dates Dat1 and Dat2, and HostBlock and HostUnblock text. Columns change through the base
 * SetProperty. User resolves UserId through the User table of the owning CDatabaseLantania.
 * UserName and IsFreeze are read-only values derived from User and Freeze.
 */
using System;
using Dataset;

using System.Xml.Serialization;

namespace NortaTro
{
    public class UsersFreeze : BObject, B1Object
    {
        private int _userId = 0;
        private int _freeze = 0;
        private string _reason = null;
        private DateTime? _dat1 = null;
        private DateTime? _dat2 = null;
        private string _hostBlock = null;
        private string _hostUnblock = null;

        /// <summary>
        /// Reads User twice, so a present user costs two GetById lookups. When the lookup returns
        /// null the result is an empty string rather than null.
        /// </summary>
        public string UserName
        {
            get
            {
                if (User != null)
                    return User.username;
                else
                    return("");
            }
        }

        /// <summary>
        /// True only for a positive Freeze: 1 gives true, while 0 and any negative value give
        /// false.
        /// </summary>
        public bool IsFreeze
        {
            get
            {
                return (Freeze > 0);
            }
        }

        public UsersFreeze() { ; }
        public UsersFreeze(CTableUsersFreeze t) : base(t)
        {
        }


        /// <summary>
        /// Auto-property outside SetProperty, unlike the other columns.
        /// </summary>
        [XmlAttribute]
        public int id { get; set; }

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
        /// XmlIgnore keeps the object out of XML, and UserId carries the link instead. Each read
        /// calls GetById; assigning null stores 0.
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
        public int Freeze
        {
            get
            {
                return _freeze;
            }
            set
            {
                SetProperty(ref _freeze, value);
            }
        }

        [XmlAttribute]
        public string Reason
        {
            get
            {
                return _reason;
            }
            set
            {
                SetProperty(ref _reason, value);
            }
        }

        /// <summary>
        /// Nullable dates go in XML elements, since XmlSerializer does not allow nullable value
        /// types as attributes; Dat2 follows the same rule.
        /// </summary>
        [XmlElement]
        public DateTime? Dat1
        {
            get
            {
                return _dat1;
            }
            set
            {
                SetProperty(ref _dat1, value);
            }
        }
        [XmlElement]
        public DateTime? Dat2
        {
            get
            {
                return _dat2;
            }
            set
            {
                SetProperty(ref _dat2, value);
            }
        }

        [XmlAttribute]
        public string HostBlock
        {
            get
            {
                return _hostBlock;
            }
            set
            {
                SetProperty(ref _hostBlock, value);
            }
        }
        [XmlAttribute]
        public string HostUnblock
        {
            get
            {
                return _hostUnblock;
            }
            set
            {
                SetProperty(ref _hostUnblock, value);
            }
        }
    }
}
