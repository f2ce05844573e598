/*
 * Represents one invoice of a user: number, date, sum, supplier and buyer, bank and tax details,
 * payment and visibility flags, and a payment status code. Its line items are loaded lazily from
 * the UserInvoiceItem table of the parent CDatabaseLantania by matching InvoiceId to this
 * invoice's id, and the user is looked up by UserId the same way. Read-only properties derive
 * display values from these fields: a user name, an item count, a status colour word and a CSS
 * class. AutoNom builds a number string from UserId and id.
 */
using System.Diagnostics.CodeAnalysis;

namespace NortaTro
{
    public class UserInvoice : Dataset.BObject, Dataset.B1Object
    {
        /// <summary>
        /// Null until Items is first read; after that the same list is kept for the life of the
        /// object.
        /// </summary>
        Dataset.SortList<UserInvoiceItem> _items;
        int _userId;
        string _nom;
        /// <summary>
        /// Starts with no value, so an invoice counts as not dated today until a date is set.
        /// </summary>
        System.Nullable<System.DateTime> _date = new System.Nullable<System.DateTime>();
        decimal _sum;
        string _supplier;
        string _buyer;
        string _bankName;
        string _bankBIK;
        string _bankCorrAccount;
        string _bankUserAccount;
        string _nameShort;
        string _iNN;
        string _kPP;
        bool _paid;
        string _comment;
        bool _userHidden;
        bool _adminHidden;
        int _rBKMoneyStatus;
        int _origin;

        /// <summary>
        /// Falls back to an empty string whenever User returns null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string UserName { get { return this.User != null ? User.username : System.String.Empty; } }

        [System.Xml.Serialization.XmlIgnore]
        public Dataset.SortList<UserInvoiceItem> Items
        {
            get
            {
                if (this._items == null)
                {
                    var db = (_table.parentDataBase as CDatabaseLantania);
                    // Copies id into a local, so the lambda compares against the value taken at
                    // load time.
                    var invoice_id = this.id;
                    this._items = db.UserInvoiceItem.GetObjectListByExpr(i => i.InvoiceId == invoice_id);
                }
                // If the query yields null, an empty list bound to the UserInvoiceItem table takes
                // its place, so Items does not return null.
                if (this._items == null)
                    this._items = new Dataset.SortList<UserInvoiceItem>((_table.parentDataBase as CDatabaseLantania).UserInvoiceItem);
                return this._items;
            }
        }

        public string AutoNom()
        {
            System.Int32 userId = this.UserId;
            // "00#" pads to at least three digits and "0000#" to at least five: UserId 7 and id 42
            // give "007-00042", while a UserId of 1234 stays "1234".
            return userId.ToString("00#") + "-" + this.id.ToString("0000#");
        }

        /// <summary>
        /// Кол-во позиций
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ItemsCount { get { return Items == null ? 0 : Items.Count; } }

        /// <summary>
        /// true - когда инвойс сегодня
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool Today { get { return Date == null ? false : (Date.Value.Date == System.DateTime.Today); } }

        [System.Xml.Serialization.XmlAttribute]
        public string RBKMoneyStatusPicColor
        {
            get
            {
                // Only status 1 maps to "Green"; every other value, including the default 0, gives
                // "Disable".
                if (RBKMoneyStatus == 1) return "Green";
                return "Disable";
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string CssCellClass
        {
            get
            {
                // Paid, or status 1, takes priority over Today, so a paid invoice dated today
                // still gets " td_paid"; the leading space suits appending the result to an
                // existing class string.
                if (this.Paid || RBKMoneyStatus == 1) return " td_paid";
                // Today compares only the date part of Date with the local DateTime.Today and is
                // false for a null Date, so an unpaid invoice dated today gets " td_new".
                if (this.Today) return " td_new";
                return "";
            }
        }

        #region Fields

        [System.Xml.Serialization.XmlAttribute]
        public int id { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public int UserId
        {
            get { return _userId; }
            set { this.SetProperty(ref _userId, value); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public User User
        {
            // Resolved on each read through the parent database; this needs the invoice to have
            // been built with a table.
            get { return (_table.parentDataBase as CDatabaseLantania).User.GetById(this._userId); }
            // Null stores 0 in UserId.
            set { UserId = value == null ? 0 : value.id; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Nom
        {
            get { return _nom; }
            set { this.SetProperty(ref _nom, value); }
        }

        /// <summary>
        /// Marked as an element rather than an attribute, since XmlSerializer cannot write a
        /// nullable value as an XML attribute.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public System.Nullable<System.DateTime> Date
        {
            get { return _date; }
            set { this.SetProperty(ref _date, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public decimal Sum
        {
            get { return _sum; }
            set { this.SetProperty(ref _sum, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Supplier
        {
            get { return _supplier; }
            set { this.SetProperty(ref _supplier, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Buyer
        {
            get { return _buyer; }
            set { this.SetProperty(ref _buyer, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string BankName
        {
            get { return _bankName; }
            set { this.SetProperty(ref _bankName, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string BankBIK
        {
            get { return _bankBIK; }
            set { this.SetProperty(ref _bankBIK, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string BankCorrAccount
        {
            get { return _bankCorrAccount; }
            set { this.SetProperty(ref _bankCorrAccount, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string BankUserAccount
        {
            get { return _bankUserAccount; }
            set { this.SetProperty(ref _bankUserAccount, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string NameShort
        {
            get { return _nameShort; }
            set { this.SetProperty(ref _nameShort, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string INN
        {
            get { return _iNN; }
            set { this.SetProperty(ref _iNN, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string KPP
        {
            get { return _kPP; }
            set { this.SetProperty(ref _kPP, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool Paid
        {
            get { return _paid; }
            set { this.SetProperty(ref _paid, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Comment
        {
            get { return _comment; }
            set { this.SetProperty(ref _comment, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool UserHidden
        {
            get { return _userHidden; }
            set { this.SetProperty(ref _userHidden, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool AdminHidden
        {
            get { return _adminHidden; }
            set { this.SetProperty(ref _adminHidden, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int RBKMoneyStatus
        {
            get { return _rBKMoneyStatus; }
            set { this.SetProperty(ref _rBKMoneyStatus, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int Origin
        {
            get { return _origin; }
            set { this.SetProperty(ref _origin, value); }
        }

        #endregion Fields

        public UserInvoice() { }
        /// <summary>
        /// Links the invoice to its table; Items and User both depend on that link to reach the
        /// database.
        /// </summary>
        public UserInvoice(CTableUserInvoice t) : base(t) { }
    }
}
