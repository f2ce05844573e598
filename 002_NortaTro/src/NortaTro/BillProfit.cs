using System;
using System.Linq;
using Dataset;

namespace NortaTro
{
    /// <summary>
    /// Платная услуга (тариф). Её цены лежат в BillProfitRate, каждая со своим периодом Dat1-Dat2.
    /// </summary>
    public class BillProfit : BObject, B1Object
    {
        private string _name;
        private bool _season;
        private int _userId;
        private int _measureId;
        private int _type;

        public BillProfit() { }
        public BillProfit(CTableBillProfit t) : base(t) { }

        [System.Xml.Serialization.XmlAttribute]
        public int id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }
        [System.Xml.Serialization.XmlAttribute]
        public bool Season
        {
            get { return _season; }
            set { SetProperty(ref _season, value); }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int UserId
        {
            get { return _userId; }
            set { SetProperty(ref _userId, value); }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int MeasureId
        {
            get { return _measureId; }
            set { SetProperty(ref _measureId, value); }
        }
        [System.Xml.Serialization.XmlAttribute]
        public int Type
        {
            get { return _type; }
            set { SetProperty(ref _type, value); }
        }

        /// <summary>
        /// The rate in force today.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal CurrentRate
        {
            get { return GetRateByDate(DateTime.Now); }
        }

        /// <summary>
        /// The rate whose period holds the date (an empty Dat1 or Dat2 leaves that side open; Dat2 is
        /// the last day, whole); of several, the one that started last. 0 when none applies.
        /// </summary>
        public decimal GetRateByDate(DateTime date)
        {
            int profit_id = id;
            BillProfitRate rate = ((CDatabaseLantania)_table.parentDataBase).BillProfitRate
                .GetObjectListByExpr(r => r.ProfitId == profit_id)
                .Where(r => (r.Dat1 == null || r.Dat1 <= date) && (r.Dat2 == null || date.Date <= r.Dat2))
                .OrderByDescending(r => r.Dat1)
                .FirstOrDefault();
            return rate == null ? 0 : rate.Rate;
        }
    }
}
