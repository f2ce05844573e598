/*
 * Describes the BillProfitRate record to the Dataset layer and defines the record itself.
 * CTableBillProfitRate lists six column descriptors and hands them out through an array built on
 * first request, while BillProfitRate holds one row's values. Every setter except id goes through
 * SetProperty, and the ProfitId foreign key resolves to a BillProfit through the owning database.
 */
using System;
using Dataset;

namespace NortaTro
{
    public class CTableBillProfitRate: CTable<BillProfitRate, CDatabaseLantania>
    {
        /// <summary>
        /// Private, so code outside the class cannot build the table without a CDatabaseLantania.
        /// </summary>
        private CTableBillProfitRate() { }
        public CTableBillProfitRate(CDatabaseLantania db)
            : base(db)
        {
            // Turns off the base IsChangesLog flag for this table.
            IsChangesLog = false;
        }

        /// <summary>
        /// Each descriptor gives the row type, the property name, its C# type as text, a size and
        /// combinable property flags. In this table only Rate has a nonzero size.
        /// </summary>
        public FieldDescription id = new FieldDescription(typeof(BillProfitRate), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public FieldDescription ProfitId = new FieldDescription(typeof(BillProfitRate), "ProfitId", "int", 0, FieldDescription.fieldProp.ForeignKey);
        public FieldDescription Rate = new FieldDescription(typeof(BillProfitRate), "Rate", "decimal", 18, FieldDescription.fieldProp.Empty);
        public FieldDescription Dat1 = new FieldDescription(typeof(BillProfitRate), "Dat1", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription Dat2 = new FieldDescription(typeof(BillProfitRate), "Dat2", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription ByAgreement = new FieldDescription(typeof(BillProfitRate), "ByAgreement", "bool", 0, FieldDescription.fieldProp.Empty);

        private FieldDescription[] _fd = null;
        /// <summary>
        /// The array is built on the first call and the same instance is returned afterwards, so a
        /// caller that changes its elements changes them for every later caller. The order follows
        /// the descriptor fields.
        /// </summary>
        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                _fd = new FieldDescription[] {
                id,
                ProfitId,
                Rate,
                Dat1,
                Dat2,
                ByAgreement
                };
            }
            return _fd;
        }
    }

    public class BillProfitRate : BObject, B1Object
    {
        private int _profitId;
        private decimal _rate;
        private DateTime? _dat1 = null;
        private DateTime? _dat2 = null;
        private bool _byAgreement;

        public BillProfitRate() { }
        public BillProfitRate(CTableBillProfitRate t) : base(t) { }
        [System.Xml.Serialization.XmlAttribute]public int id { get; set; }
        [System.Xml.Serialization.XmlAttribute]public int ProfitId
        {
            get { return _profitId; }
            set { SetProperty(ref _profitId, value); }
        }
        [System.Xml.Serialization.XmlAttribute]public decimal Rate
        {
            get { return _rate; }
            set { SetProperty(ref _rate, value); }
        }
        [System.Xml.Serialization.XmlElement]public DateTime? Dat1
        {
            get { return _dat1; }
            set { SetProperty(ref _dat1, value); }
        }
        [System.Xml.Serialization.XmlElement]public DateTime? Dat2
        {
            get { return _dat2; }
            set { SetProperty(ref _dat2, value); }
        }
        [System.Xml.Serialization.XmlAttribute]public bool ByAgreement
        {
            get { return _byAgreement; }
            set { SetProperty(ref _byAgreement, value); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public BillProfit BillProfit
        {
            get 
            {
                // The profit is looked up on every read rather than cached, through the table's
                // parent database cast to CDatabaseLantania.
                return ((CDatabaseLantania)_table.parentDataBase).BillProfit.GetById(_profitId);
            }
            set
            {
                // Only the key is stored, and it is written through the ProfitId setter so the
                // change passes SetProperty. Null becomes 0.
                ProfitId = (value == null) ? 0 : value.id;
            }
        }
    }
}
