/*
 * Describes the Ugalileo table to the CTable base with one FieldDescription per column, each
 * naming a Ugalileo property along with its type name, a size argument and flags.
 * GetFieldsDescription gathers the 29 descriptors into an array on the first call and returns that
 * same array afterwards. The constructor binds the table to a CDatabaseLantania and turns its
 * change log off. There is no GetCashType override here, so the base class's cache choice applies.
 */
namespace NortaTro
{
    using Dataset;
    using System;
    using System.Data.SqlClient;

    public class CTableUgalileo : CTable<Ugalileo, CDatabaseLantania>
    {
        /// <summary>
        /// Null until the first GetFieldsDescription call, and afterwards the cached 29-entry
        /// array.
        /// </summary>
        private Dataset.FieldDescription[] _fd;
        /// <summary>
        /// The only Identity column; no column of this table carries a PrimaryKey flag.
        /// </summary>
        public Dataset.FieldDescription id = new FieldDescription(typeof(Ugalileo), "id", "int", 0, FieldDescription.fieldProp.Identity);
        /// <summary>
        /// Dat1 and Time1 are the two DateTime columns, and neither carries a flag.
        /// </summary>
        public Dataset.FieldDescription Dat1 = new FieldDescription(typeof(Ugalileo), "Dat1", "DateTime", 0, Dataset.FieldDescription.fieldProp.Empty);
        /// <summary>
        /// TraksId carries Index, MapID and SelfTable, while DeviceId below is a plain column with
        /// no flags.
        /// </summary>
        public Dataset.FieldDescription TraksId = new FieldDescription(typeof(Ugalileo), "TraksId", "int", 0, Dataset.FieldDescription.fieldProp.Index | Dataset.FieldDescription.fieldProp.MapID | FieldDescription.fieldProp.SelfTable);
        public Dataset.FieldDescription DeviceId = new FieldDescription(typeof(Ugalileo), "DeviceId", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Nom = new FieldDescription(typeof(Ugalileo), "Nom", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription UNom = new FieldDescription(typeof(Ugalileo), "UNom", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Time1 = new FieldDescription(typeof(Ugalileo), "Time1", "DateTime", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Sputn = new FieldDescription(typeof(Ugalileo), "Sputn", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        /// <summary>
        /// Lat, Lng and Speed are decimals sharing one size argument, while Angle below is a
        /// decimal with a smaller one.
        /// </summary>
        public Dataset.FieldDescription Lat = new FieldDescription(typeof(Ugalileo), "Lat", "decimal", 18, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Lng = new FieldDescription(typeof(Ugalileo), "Lng", "decimal", 18, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Speed = new FieldDescription(typeof(Ugalileo), "Speed", "decimal", 18, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Angle = new FieldDescription(typeof(Ugalileo), "Angle", "decimal", 4, Dataset.FieldDescription.fieldProp.Empty);
        /// <summary>
        /// The names in these strings match the Ugalileo property names letter for letter,
        /// including the lowercase height and hdop.
        /// </summary>
        public Dataset.FieldDescription height = new FieldDescription(typeof(Ugalileo), "height", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription hdop = new FieldDescription(typeof(Ugalileo), "hdop", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription StatusU = new FieldDescription(typeof(Ugalileo), "StatusU", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Uosn = new FieldDescription(typeof(Ugalileo), "Uosn", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Ures = new FieldDescription(typeof(Ugalileo), "Ures", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Temp = new FieldDescription(typeof(Ugalileo), "Temp", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription AccX = new FieldDescription(typeof(Ugalileo), "AccX", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription AccY = new FieldDescription(typeof(Ugalileo), "AccY", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription AccZ = new FieldDescription(typeof(Ugalileo), "AccZ", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        /// <summary>
        /// StatusOut, Ua1 to Ua4, RS232_0 and RS232_1 are the only columns flagged Nullable;
        /// StatusIn, which sits between them, is not.
        /// </summary>
        public Dataset.FieldDescription StatusOut = new FieldDescription(typeof(Ugalileo), "StatusOut", "int", 0, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription StatusIn = new FieldDescription(typeof(Ugalileo), "StatusIn", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Ua1 = new FieldDescription(typeof(Ugalileo), "Ua1", "int", 0, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription Ua2 = new FieldDescription(typeof(Ugalileo), "Ua2", "int", 0, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription Ua3 = new FieldDescription(typeof(Ugalileo), "Ua3", "int", 0, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription Ua4 = new FieldDescription(typeof(Ugalileo), "Ua4", "int", 0, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription RS232_0 = new FieldDescription(typeof(Ugalileo), "RS232_0", "int", 0, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription RS232_1 = new FieldDescription(typeof(Ugalileo), "RS232_1", "int", 0, Dataset.FieldDescription.fieldProp.Nullable);

        /// <summary>
        /// Private, so outside code must pass a database.
        /// </summary>
        private CTableUgalileo()
        {
        }

        public CTableUgalileo(CDatabaseLantania db)
            : base(db)
        {
            // Set after the base constructor has run with the database.
            this.IsChangesLog = false;
        }

        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                // The order mirrors the field declarations above, one entry each, so a descriptor
                // field missing from this array is not reported.
                _fd = new FieldDescription[]    {   id,
                                                    Dat1,
                                                    TraksId,
                                                    DeviceId,
                                                    Nom,
                                                    UNom,
                                                    Time1,
                                                    Sputn,
                                                    Lat,
                                                    Lng,
                                                    Speed,
                                                    Angle,
                                                    height,
                                                    hdop,
                                                    StatusU,
                                                    Uosn,
                                                    Ures,
                                                    Temp,
                                                    AccX,
                                                    AccY,
                                                    AccZ,
                                                    StatusOut,
                                                    StatusIn,
                                                    Ua1,
                                                    Ua2,
                                                    Ua3,
                                                    Ua4,
                                                    RS232_0,
                                                    RS232_1 };
            }
            // Every call after the first returns this same instance.
            return _fd;
        }
    }
}
