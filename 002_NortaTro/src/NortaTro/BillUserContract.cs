/*
 * Holds one contract row that ties a user to a billing profit and, optionally, a specific profit
 * rate, along with two optional dates and a comment. Only the integer ids are stored, and their
 * setters go through the base SetProperty. The object-typed properties look those ids up through
 * the owning table's parent database on every read. The display helpers built on these lookups
 * return empty text, 0 or false when a record is not found.
 */
using System;
using System.Data.Common;



namespace NortaTro
{
    public class BillUserContract : Dataset.BObject, Dataset.B1Object
    {
        /// <summary>
        /// Foreign-key ids; the object-typed setters write 0 here when given null.
        /// </summary>
        int _userId;
        int _profitId;
        int _profitRateId;
        string _comment;

        public BillUserContract() { }
        /// <summary>
        /// Passes the table to the base; every lookup property below dereferences _table.
        /// </summary>
        public BillUserContract(CTableBillUserContract t) : base(t) { }

        [System.Xml.Serialization.XmlAttribute]public int id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int UserId
        {
            get { return _userId; }
            set { SetProperty(ref _userId, value); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public User User
        {
            // Runs a fresh lookup on each read. The cast requires the table's parent database to
            // be a CDatabaseLantania and throws InvalidCastException otherwise.
            get {return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_userId);}
            // Assigning null stores id 0; there is no separate null state.
            set {UserId = value == null ? 0 : value.id;}
        }

        [System.Xml.Serialization.XmlAttribute]
        public int ProfitId
        {
            get { return _profitId; }
            set { SetProperty(ref _profitId, value); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public BillProfit Profit
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).BillProfit.GetById(_profitId); }
            set { ProfitId = value == null ? 0 : value.id; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int ProfitRateId
        {
            get { return _profitRateId; }
            set { SetProperty(ref _profitRateId, value); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public BillProfitRate ProfitRate
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).BillProfitRate.GetById(_profitRateId); }
            set { ProfitRateId = value == null ? 0 : value.id; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string UserName
        {
            get
            {
                // Each mention of User repeats the lookup, so this getter makes up to two GetById
                // calls.
                if (User != null)
                    return User.username;
                else
                    return string.Empty;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public int UserCategoryId
        {
            get
            {
                if (User != null)
                    return User.ServiceCatId;
                else
                    return 0;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string UserCategoryName
        {
            get
            {
                if (User != null)
                    return User.ServiceCategoryName;
                else
                    return string.Empty;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string ProfitName
        {
            get
            {
                if (Profit != null)
                    return Profit.Name;
                return string.Empty;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool ProfitSeason
        {
            get
            {
                // Short-circuits, so Season is read only when the profit lookup found a record.
                return Profit != null && Profit.Season;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public decimal Rate
        {
            // A linked rate wins. With a rate of 0.15 found and a profit whose current rate is
            // 0.12, this returns 0.15. If no rate is found it returns 0.12, and with neither
            // record found it returns 0.
            get
            {
                if (ProfitRate != null)
                    return ProfitRate.Rate;
                else if (Profit != null)
                    return Profit.CurrentRate;
                else
                    return 0;
            }
        }


        DateTime? _dat1 = null;
        [System.Xml.Serialization.XmlElement]
        public DateTime? Dat1
        {
            get { return _dat1; }
            set { SetProperty(ref _dat1, value); }
        }

        DateTime? _dat2 = null;
        [System.Xml.Serialization.XmlElement]
        public DateTime? Dat2
        {
            get { return _dat2; }
            set { SetProperty(ref _dat2, value); }
        }
        [System.Xml.Serialization.XmlAttribute]
        public string Comment
        {
            get { return _comment; }
            set { SetProperty(ref _comment, value); }
        }

        /// <summary>
        /// The order is the reverse of Rate: a found profit's date-based rate is returned even when
        /// ProfitRate is set, and the fixed rate is used only when no profit is found.
        /// </summary>
        public decimal GetRateByDate(DateTime date)
        {
            if (Profit != null)
                return Profit.GetRateByDate(date);
            else if (ProfitRate != null)
                return ProfitRate.Rate;
            else
                return 0;
        }
    }
        
}
