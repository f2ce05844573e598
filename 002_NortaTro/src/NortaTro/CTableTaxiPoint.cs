/*
 * Describes the TaxiPoint table to the CTable base, with each public FieldDescription naming a
 * TaxiPoint column along with its type name, a size argument and flags. GetFieldsDescription hands
 * these to the base as one array built on first request. The constructor ties the table to a
 * CDatabaseLantania and switches its change log off, and GetCashType selects NowCash.
 */
namespace NortaTro
{
    using Dataset;
    using System;
    using System.Data.SqlClient;

    public class CTableTaxiPoint : CTable<TaxiPoint, CDatabaseLantania>
    {
        /// <summary>
        /// Filled once, then returned as the same array on every call, so all callers share it.
        /// </summary>
        private Dataset.FieldDescription[] _fd;
        /// <summary>
        /// The only Identity column of this table.
        /// </summary>
        public Dataset.FieldDescription id = new FieldDescription(typeof(TaxiPoint), "id", "int", 0, FieldDescription.fieldProp.Identity);
        /// <summary>
        /// Flags are combined with bitwise OR; DeviceId is the only column here marked Index, MapID
        /// and SelfTable.
        /// </summary>
        public Dataset.FieldDescription DeviceId = new FieldDescription(typeof(TaxiPoint), "DeviceId", "int", 0, Dataset.FieldDescription.fieldProp.Index | Dataset.FieldDescription.fieldProp.MapID | FieldDescription.fieldProp.SelfTable);
        public Dataset.FieldDescription lat = new FieldDescription(typeof(TaxiPoint), "lat", "decimal", 12, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription lng = new FieldDescription(typeof(TaxiPoint), "lng", "decimal", 12, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Dat1 = new FieldDescription(typeof(TaxiPoint), "Dat1", "DateTime", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Speed = new FieldDescription(typeof(TaxiPoint), "Speed", "decimal", 6, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Voltage = new FieldDescription(typeof(TaxiPoint), "Voltage", "decimal", 4, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Motor = new FieldDescription(typeof(TaxiPoint), "Motor", "bool", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Flags = new FieldDescription(typeof(TaxiPoint), "Flags", "int", 0, Dataset.FieldDescription.fieldProp.Empty);

        /// <summary>
        /// Private, so outside code must supply the database.
        /// </summary>
        private CTableTaxiPoint() { }
        public CTableTaxiPoint(CDatabaseLantania db)
            : base(db)
        {
            this.IsChangesLog = false;
        }

        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                // Only descriptors listed here are reported; a descriptor field left out of this
                // array is not returned.
                _fd = new FieldDescription[] { id, DeviceId, lat, lng, Dat1, Speed, Voltage, Motor, Flags };
            }
            return _fd;
        }

        /// <summary>
        /// NowCash here, where CTableUserReport asks for FullMemCash.
        /// </summary>
        public override CasheType GetCashType() { return CasheType.NowCash; }
    }
}
