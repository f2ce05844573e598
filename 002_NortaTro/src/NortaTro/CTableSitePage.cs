namespace NortaTro
{
    /// <summary>
    /// Site page table; nothing in the data layer describes more than the id of a page.
    /// </summary>
    public class CTableSitePage : Dataset.CTable<SitePage, CDatabaseLantania>
    {
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(SitePage), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);

        private CTableSitePage() { }
        private Dataset.FieldDescription[] _fd;
        public CTableSitePage(CDatabaseLantania db) : base(db) { this.IsChangesLog = false; }

        public override Dataset.FieldDescription[] GetFieldsDescription()
        { if (_fd == null) _fd = new Dataset.FieldDescription[] { id }; return _fd; }
    }

    /// <summary>
    /// Страница сайта
    /// </summary>
    public class SitePage : Dataset.BObject, Dataset.B1Object
    {
        [System.Xml.Serialization.XmlAttribute]
        public int id { get; set; }

        public SitePage() { }
        public SitePage(CTableSitePage t) : base(t) { }
    }
}
