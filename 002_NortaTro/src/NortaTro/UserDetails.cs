/*
 * Holds a user's extended details as the row object of CTableUserDetails: the UserId link plus ten
 * string properties. Each setter goes through SetProperty. Every property is serialized as an XML
 * attribute except User, which reads and writes the linked user by id through the owning
 * database's User table.
 */
using System.Xml.Serialization;
using Dataset;

namespace NortaTro
{
    public class UserDetails : BObject //расширенные регнизиты пользователей
    {
        private int _userId;
        /// <summary>
        /// These string fields start as null; XmlSerializer leaves out an attribute whose string
        /// value is null, so details that were never set do not appear in the XML.
        /// </summary>
        private string _nameShort;
        private string _nameFull;
        private string _iNN;
        private string _kPP;
        private string _address;
        private string _phone;
        private string _bankName;
        private string _bankBIK;
        private string _bankCorrAccount;
        private string _bankUserAccount;

        public UserDetails()
        {
        }
        public UserDetails(CTableUserDetails t)
            : base(t)
        {
        }
        [XmlAttribute]
        public int UserId
        {
            get { return _userId; }
            set { SetProperty(ref _userId, value); }
        }
        [XmlIgnore]
        public User User
        {
            // Fetches the user on every read instead of keeping a reference, so the result always
            // follows the current UserId; the cast throws if the table's parent database is not a
            // CDatabaseLantania.
            get { return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_userId); }
            // Setting null writes UserId 0 and does not keep the old id.
            set { UserId = (value == null) ? 0 : value.id; }
        }

        [XmlAttribute]
        public string NameShort
        {
            get { return _nameShort; }
            set { SetProperty(ref _nameShort, value); }
        }
        [XmlAttribute]
        public string NameFull
        {
            get { return _nameFull; }
            set { SetProperty(ref _nameFull, value); }
        }
        [XmlAttribute]
        public string INN
        {
            get { return _iNN; }
            set { SetProperty(ref _iNN, value); }
        }
        [XmlAttribute]
        public string KPP
        {
            get { return _kPP; }
            set { SetProperty(ref _kPP, value); }
        }
        [XmlAttribute]
        public string Address
        {
            get { return _address; }
            set { SetProperty(ref _address, value); }
        }
        [XmlAttribute]
        public string Phone
        {
            get { return _phone; }
            set { SetProperty(ref _phone, value); }
        }
        [XmlAttribute]
        public string BankName
        {
            get { return _bankName; }
            set { SetProperty(ref _bankName, value); }
        }
        [XmlAttribute]
        public string BankBIK
        {
            get { return _bankBIK; }
            set { SetProperty(ref _bankBIK, value); }
        }
        [XmlAttribute]
        public string BankCorrAccount
        {
            get { return _bankCorrAccount; }
            set { SetProperty(ref _bankCorrAccount, value); }
        }
        [XmlAttribute]
        public string BankUserAccount
        {
            get { return _bankUserAccount; }
            set { SetProperty(ref _bankUserAccount, value); }
        }
    }
}
