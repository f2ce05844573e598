/*
 * Maps the Rival entity onto its table for the Dataset layer by declaring one FieldDescription per
 * column and handing them out as a lazily built array. The constructor ties the table to a
 * CDatabaseLantania and turns changes logging off, and GetCashType asks for FullMemCash caching.
 * Text columns are declared Nullable, while the int and bool columns use the Empty property and id
 * is the identity.
 */
using System;
using Dataset;
using System.Xml.Serialization;

namespace NortaTro
{
    public class CTableRival : CTable<Rival, CDatabaseLantania>
    {
        private Dataset.FieldDescription[] _fd = null;
        /// <summary>
        /// Private, so every instance is created through the database constructor, which passes the
        /// owner on to the base.
        /// </summary>
        private CTableRival() { }
        public CTableRival(CDatabaseLantania db)
            : base(db)
        {
            // Set after the base constructor has run, so it overrides whatever default the base
            // chose.
            this.IsChangesLog = false;
        }
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(Rival), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        /// <summary>
        /// Each descriptor names the Rival property it maps, its type as a string, a size that is
        /// nonzero only for the string columns, and its column property.
        /// </summary>
        public Dataset.FieldDescription Name = new Dataset.FieldDescription(typeof(Rival), "Name", "string", 64, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription Comment = new Dataset.FieldDescription(typeof(Rival), "Comment", "string", 256, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription GisRef = new Dataset.FieldDescription(typeof(Rival), "GisRef", "string", 256, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription Rating = new Dataset.FieldDescription(typeof(Rival), "Rating", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription FlampRef = new Dataset.FieldDescription(typeof(Rival), "FlampRef", "string", 256, Dataset.FieldDescription.fieldProp.Nullable);

        public Dataset.FieldDescription PriceEquip = new Dataset.FieldDescription(typeof(Rival), "PriceEquip", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription PriceMounting = new Dataset.FieldDescription(typeof(Rival), "PriceMounting", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription PriceService = new Dataset.FieldDescription(typeof(Rival), "PriceService", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription PriceServiceSIM = new Dataset.FieldDescription(typeof(Rival), "PriceServiceSIM", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Platform = new Dataset.FieldDescription(typeof(Rival), "Platform", "string", 64, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription Equipment = new Dataset.FieldDescription(typeof(Rival), "Equipment", "string", 64, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription IsPriceOpen = new Dataset.FieldDescription(typeof(Rival), "IsPriceOpen", "bool", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription IsHidden = new Dataset.FieldDescription(typeof(Rival), "IsHidden", "bool", 0, Dataset.FieldDescription.fieldProp.Empty);

        public Dataset.FieldDescription FlampCount = new Dataset.FieldDescription(typeof(Rival), "FlampCount", "int", 0, Dataset.FieldDescription.fieldProp.Empty);

        public override Dataset.FieldDescription[] GetFieldsDescription()
        {
            // Built once and cached in _fd, and later calls return the same array. Because _fd
            // belongs to the instance, a change to the list below only shows up in a newly created
            // table.
            if (_fd == null)
            {
                // The order matches the declarations, ending with FlampCount.
                _fd = new Dataset.FieldDescription[] { 
					id,
					Name,
					Comment,
                    GisRef,
                    Rating,
                    FlampRef,
                    PriceEquip,
                    PriceMounting,
                    PriceService,
                    PriceServiceSIM,
                    Platform,
                    Equipment,
                    IsPriceOpen,
                    IsHidden,
                    FlampCount,
                };
            }

            return _fd;
        }

        public override Dataset.CasheType GetCashType() {
            return Dataset.CasheType.FullMemCash;
        }
    }
}
