/*
 * Business object for one payment row with a user, a date, a sum and an optional invoice. Each
 * stored property writes through BObject.SetProperty. User and Invoice store only an id and
 * resolve it on every read through the owning table's parentDataBase cast to CDatabaseLantania.
 * UserName, UserCategoryId and UserCategoryName derive from User and fall back to an empty string
 * or 0 when no user is found.
 */
using Dataset;


namespace NortaTro {
	using global::System.Xml.Serialization;
	
///<summary>
/// DataAccess
///</summary>

public class BillUserPayments : BObject, B1Object {

	public BillUserPayments() { }
	public BillUserPayments(CTableBillUserPayments t) : base(t) { }

	[XmlAttribute]
	public int id { get; set; }

	[XmlAttribute]
	public string Comment  {
		get { return _comment; }
		set { SetProperty(ref _comment, value); }
	} string _comment;

	[XmlAttribute]
	public int UserId  {
		get { return _userId; }
		set { SetProperty(ref _userId, value); }
	} int _userId;


	[XmlIgnore]
	public User User {
		get { return ((CDatabaseLantania)_table.parentDataBase).User.GetById(_userId); }
		// Assigning null stores 0, so the next read of User asks GetById for id 0.
		set { UserId = (value == null ? 0 : value.id); }
	}


	[XmlAttribute]
	public System.DateTime Date  {
		get { return _date; }
		set { SetProperty(ref _date, value); }
	} System.DateTime _date = System.DateTime.Now;

	[XmlIgnore]
	public string UserName {
		get {
			// The User getter runs twice here, once for the test and once for the value, so each
			// call makes two GetById lookups.
			if (this.User != null)
				return this.User.username;
			return string.Empty;
		}
	}

	[XmlIgnore]
	public int UserCategoryId {
		get {
			if (this.User != null)
				return this.User.ServiceCatId;
			return 0;
		}
	}

	[XmlIgnore]
	public string UserCategoryName {
		get {
			if (this.User != null)
				return this.User.ServiceCategoryName;
			return string.Empty;
		}
	}

	[XmlAttribute]
	public decimal Sum  {
		get { return _sum; }
		set { SetProperty(ref _sum, value); }
	} decimal _sum;

	[XmlAttribute]
	public int InvoiceId  {
		get { return _invoiceId; }
		set { SetProperty(ref _invoiceId, value); }
	} int _invoiceId;


	[XmlIgnore]
	public UserInvoice Invoice {
		get { return ((CDatabaseLantania)_table.parentDataBase).UserInvoice.GetById(_invoiceId); }
		// As with User, null becomes id 0, and every read makes a fresh lookup.
		set { InvoiceId = (value == null ? 0 : value.id); }
	}



} // BillUserPayments

} // NortaTro
