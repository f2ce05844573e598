/*
 * Holds one write-off record: a dated sum with a comment, edit and delete flags, and integer ids
 * linking it to a user profit, a profit, a profit user, a user contract and a payment. Each id has
 * an XML-ignored companion property that looks the linked object up through the database owning
 * this record's table, and whose setter stores the object's id, or 0 for null. The remaining
 * read-only properties derive user, device and profit details by falling back from the user profit
 * to the user contract and then to the directly linked profit or profit user.
 */
using System;
using System.Xml.Serialization;
using Dataset;

namespace NortaTro
{
    [Serializable()]
    public class BillUserWriteOff : BObject, B1Object
    {
        public BillUserWriteOff()
            : base()
        {
        }

        /// <summary>
        /// Passes the owning table to the base class; every navigation getter below reaches the
        /// database through _table, so those getters depend on the table given here.
        /// </summary>
        public BillUserWriteOff(CTableBillUserWriteOff t)
            : base(t)
        { }

        [XmlAttribute()]
        public int id { get; set; }

        /// <summary>
        /// Starts at the time the object is constructed; an assigned or loaded value replaces it.
        /// </summary>
        DateTime _date = DateTime.Now;
        [XmlAttribute()]
        public DateTime Date
        {
            get { return _date; }
            set { SetProperty(ref _date, value); }
        }

        decimal _sum;
        [XmlAttribute()]
        public decimal Sum
        {
            get { return _sum; }
            set { SetProperty(ref _sum, value); }
        }

        int _userProfitId;
        [XmlAttribute()]
        public int UserProfitId
        {
            get { return _userProfitId; }
            set { SetProperty(ref _userProfitId, value); }
        }

        /// <summary>
        /// Each read runs a fresh GetById on the parent database's BillUserProfit table, so
        /// _table.parentDataBase must be a CDatabaseLantania or the cast fails. Assigning null
        /// stores id 0.
        /// </summary>
        [XmlIgnore()]
        public BillUserProfit UserProfit
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).BillUserProfit.GetById(_userProfitId); }
            set { UserProfitId = value == null ? 0 : value.id; }
        }

        string _comment;
        [XmlAttribute()]
        public string Comment
        {
            get { return _comment; }
            set { SetProperty(ref _comment, value); }
        }

        int _profitId;
        [XmlAttribute()]
        public int ProfitId
        {
            get { return _profitId; }
            set { SetProperty(ref _profitId, value); }
        }

        [XmlIgnore()]
        public BillProfit Profit
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).BillProfit.GetById(_profitId); }
            set { ProfitId = value == null ? 0 : value.id; }
        }

        /// <summary>
        /// Like Date, this starts at construction time rather than at any stored value.
        /// </summary>
        DateTime _dateWriteOff = DateTime.Now;
        [XmlAttribute()]
        public DateTime DateWriteOff
        {
            get { return _dateWriteOff; }
            set { SetProperty(ref _dateWriteOff, value); }
        }

        int _profitUserId;
        [XmlAttribute()]
        public int ProfitUserId
        {
            get { return _profitUserId; }
            set { SetProperty(ref _profitUserId, value); }
        }

        [XmlIgnore()]
        public User ProfitUser
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_profitUserId); }
            set { ProfitUserId = value == null ? 0 : value.id; }
        }

        bool _noDelete;
        [XmlAttribute()]
        public bool NoDelete
        {
            get { return _noDelete; }
            set { SetProperty(ref _noDelete, value); }
        }

        bool _noEdit;
        [XmlAttribute()]
        public bool NoEdit
        {
            get { return _noEdit; }
            set { SetProperty(ref _noEdit, value); }
        }

        int _userContractId;
        [XmlAttribute()]
        public int UserContractId
        {
            get { return _userContractId; }
            set { SetProperty(ref _userContractId, value); }
        }

        [XmlIgnore()]
        public BillUserContract UserContract
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).BillUserContract.GetById(_userContractId); }
            set { UserContractId = value == null ? 0 : value.id; }
        }

        int _paymentId;
        [XmlAttribute()]
        public int PaymentId
        {
            get { return _paymentId; }
            set { SetProperty(ref _paymentId, value); }
        }

        [XmlIgnore()]
        public BillUserPayments Payment
        {
            get { return ((CDatabaseLantania)_table.parentDataBase).BillUserPayments.GetById(_paymentId); }
            set { PaymentId = value == null ? 0 : value.id; }
        }

        /// <summary>
        /// Resolves the user in priority order: the user profit's owner, else the contract's user,
        /// else the raw ProfitUserId. The last step is returned without looking the user up, so it
        /// may be 0 or an id with no matching User. When a user profit exists it is looked up
        /// twice, once for the test and once for the value.
        /// </summary>
        [XmlIgnore()]
        public int UserId
        {
            get
            {
                if (UserProfit != null)
                    return UserProfit.OwnerId;
                if (UserContract != null)
                    return UserContract.UserId;
                return ProfitUserId;
            }
        }

        /// <summary>
        /// Follows the same chain as UserId, but the last step checks that the profit user
        /// resolves; if none of the three links resolve the result is an empty string, not null.
        /// </summary>
        [XmlIgnore()]
        public string UserName
        {
            get
            {
                if (UserProfit != null)
                    return UserProfit.UserName;
                if (UserContract != null)
                    return UserContract.UserName;
                if (ProfitUser != null)
                    return ProfitUser.username;
                return string.Empty;
            }
        }

        /// <summary>
        /// The category comes only from the user profit, so a write-off tied just to a contract or
        /// a profit user reports 0.
        /// </summary>
        [XmlIgnore()]
        public int UserCategoryId
        {
            get
            {
                if (UserProfit != null)
                    return UserProfit.UserCategoryId;
                return 0;
            }
        }

        [XmlIgnore()]
        public string UserCategoryName
        {
            get
            {
                if (UserProfit != null)
                    return UserProfit.UserCategoryName;
                return string.Empty;
            }
        }

        /// <summary>
        /// This and every Device property below read through UserProfit alone and yield null, 0, an
        /// empty string or false when it does not resolve; each read repeats the lookup.
        /// </summary>
        [XmlIgnore()]
        public Device Device
        {
            get
            {
                if (UserProfit != null)
                    return UserProfit.Device;
                return null;
            }
        }
        [XmlIgnore()]
        public int DeviceId
        {
            get
            {
                if (UserProfit != null)
                    return UserProfit.DeviceId;
                return 0;
            }

        }

        [XmlIgnore()]
        public string DeviceName
        {
            get
            {
                if (UserProfit != null)
                    return UserProfit.DeviceName;
                return string.Empty;
            }

        }

        [XmlIgnore()]
        public string DeviceComment
        {
            get
            {
                if (UserProfit != null)
                    return UserProfit.DeviceComment;
                return string.Empty;
            }
        }

        [XmlIgnore()]
        public string DeviceMarka
        {
            get
            {
                if (UserProfit != null)
                    return UserProfit.DeviceMarka;
                return string.Empty;
            }
        }

        [XmlIgnore()]
        public string DeviceGosNum
        {
            get
            {
                if (UserProfit != null)
                    return UserProfit.DeviceGosNum;
                return string.Empty;
            }
        }

        [XmlIgnore()]
        public bool DeviceIsRnci
        {
            // The && short-circuits, so DeviceIsRnci is read only after the lookup has found a
            // user profit.
            get { return UserProfit != null && UserProfit.DeviceIsRnci; }
        }

        [XmlIgnore()]
        public bool DeviceUserSIM
        {
            get { return UserProfit != null && UserProfit.DeviceUserSIM; }
        }

        [XmlIgnore()]
        public int DeviceTypeId
        {
            get
            {
                if (UserProfit != null)
                    return UserProfit.DeviceTypeId;
                return 0;
            }
        }

        [XmlIgnore()]
        public string DeviceFullName
        {
            get
            {
                if (UserProfit != null)
                    return UserProfit.DeviceFullName;
                return string.Empty;
            }

        }

        /// <summary>
        /// Names the profit from the user profit, else the contract, else the directly linked
        /// Profit; a record with only ProfitId set returns Profit.Name.
        /// </summary>
        [XmlIgnore()]
        public string ProfitName
        {
            get
            {
                if (UserProfit != null)
                    return UserProfit.ProfitName;
                if (UserContract != null)
                    return UserContract.ProfitName;
                if (Profit != null)
                    return Profit.Name;
                return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same fallback as ProfitName; with no link resolving it is false.
        /// </summary>
        [XmlIgnore()]
        public bool ProfitSeason
        {
            get
            {
                if (UserProfit != null)
                    return UserProfit.ProfitSeason;
                if (UserContract != null)
                    return UserContract.ProfitSeason;
                return Profit != null && Profit.Season;
            }
        }

        /// <summary>
        /// Differs from ProfitId: that is the stored column, while this resolves the effective
        /// profit id through the chain. A record with ProfitId 0 linked to a user profit returns
        /// the user profit's ProfitId, and a ProfitId that matches no profit yields 0.
        /// </summary>
        [XmlIgnore()]
        public int BillProfitId
        {
            get
            {
                if (UserProfit != null)
                    return UserProfit.ProfitId;
                if (UserContract != null)
                    return UserContract.ProfitId;
                if (Profit != null)
                    return Profit.id;
                return 0;
            }
        }
    }
}
