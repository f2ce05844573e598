/*
 * Defines the table and row class for invoice line items. Each row links to an invoice and a
 * profit entry by id and carries an amount, price, sum, profit name and optional measure mnemonic.
 * The table does not override GetCashType, so it gets the base MemCash mode. Because
 * UserInvoiceItem implements B1Object, its rows are cached by id. Invoice and Profit are resolved
 * on each read through the parent database's UserInvoice and BillProfit tables.
 */
using Dataset;
using System;
using System.Linq.Expressions;

namespace NortaTro
{
    public class CTableUserInvoiceItem : CTable<UserInvoiceItem,CDatabaseLantania>
    {
        public FieldDescription id = new FieldDescription(typeof(UserInvoiceItem), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public FieldDescription InvoiceId = new FieldDescription(typeof(UserInvoiceItem), "InvoiceId", "int", 0, FieldDescription.fieldProp.ForeignKey);
        /// <summary>
        /// ProfitId carries the Main flag as well as ForeignKey, so GetFieldStringList includes it
        /// when either flag is asked for.
        /// </summary>
        public FieldDescription ProfitId = new FieldDescription(typeof(UserInvoiceItem), "ProfitId", "int", 0, FieldDescription.fieldProp.ForeignKey|FieldDescription.fieldProp.Main);
        public FieldDescription Amount = new FieldDescription(typeof(UserInvoiceItem), "Amount", "decimal", 18, FieldDescription.fieldProp.Empty);
        public FieldDescription Price = new FieldDescription(typeof(UserInvoiceItem), "Price", "decimal", 18, FieldDescription.fieldProp.Empty);
        /// <summary>
        /// Sum is a stored column; nothing here derives it from Amount and Price.
        /// </summary>
        public FieldDescription Sum = new FieldDescription(typeof(UserInvoiceItem), "Sum", "decimal", 18, FieldDescription.fieldProp.Empty);
        public FieldDescription ProfitName = new FieldDescription(typeof(UserInvoiceItem), "ProfitName", "string", 128, FieldDescription.fieldProp.Empty);
        public FieldDescription MeasureMnem = new FieldDescription(typeof(UserInvoiceItem), "MeasureMnem", "string", 16, FieldDescription.fieldProp.Nullable);
 
        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                _fd = new FieldDescription[]{ id,InvoiceId,ProfitId,Amount,Price,Sum,ProfitName,MeasureMnem};
            }
            return _fd;
            
        }

        private FieldDescription[] _fd;

        private CTableUserInvoiceItem()
            : base()
        {
        }

        public CTableUserInvoiceItem(CDatabaseLantania db)
            : base(db)
        {
            // Change logging is disabled after the base constructor has set up the id cache.
            IsChangesLog = false;
        }
    }

    public class UserInvoiceItem : BObject, B1Object 
    {
        public UserInvoiceItem() : base() { }
        public UserInvoiceItem(CTableUserInvoiceItem t) : base(t) { }

        private Int32 _invoiceId;
        private Int32 _profitId;
        private Decimal _amount;
        private Decimal _price;
        private Decimal _sum;
        /// <summary>
        /// ProfitName starts empty while MeasureMnem starts null, matching the Empty and Nullable
        /// flags of their descriptions.
        /// </summary>
        private String _profitName = "";
        private String _measureMnem;
        [System.Xml.Serialization.XmlAttribute]
        public Int32 id { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Int32 InvoiceId
        {
            get { return _invoiceId; }
            set { SetProperty(ref _invoiceId, value); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public UserInvoice Invoice
        {
            get{ 
                return ((CDatabaseLantania)_table.parentDataBase).UserInvoice.GetById(_invoiceId);
            }
            // Assigning null stores 0 as the invoice id, and the same applies to ProfitId below.
            set { InvoiceId = value == null ? 0 : value.id; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public Int32 ProfitId
        {
            get { return _profitId; }
            set { SetProperty(ref _profitId, value); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public BillProfit Profit
        {
            get
            {
                return ((CDatabaseLantania)_table.parentDataBase).BillProfit.GetById(_profitId);
            }
            set { ProfitId = value == null ? 0 : value.id; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public Decimal Amount
        {
            get { return _amount; }
            set { SetProperty(ref _amount, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public Decimal Price
        {
            get { return _price; }
            set { SetProperty(ref _price, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public Decimal Sum
        {
            get { return _sum; }
            set { SetProperty(ref _sum, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public String ProfitName
        {
            get { return _profitName; }
            set { SetProperty(ref _profitName, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public String MeasureMnem
        {
            get { return _measureMnem; }
            set { SetProperty(ref _measureMnem, value); }
        }

        /// <summary>
        /// Reads the linked BillProfit's Name, falling back to an empty string when no profit is
        /// found. Profit is read twice, so each call does two lookups.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public String BillProfitName
        {
            get {
                if (Profit != null)
                {
                    return Profit.Name;
                }
                else return string.Empty;
            }
        }
    }
}
