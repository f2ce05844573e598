/*
 * Describes how two record types are stored in CDatabaseLantania: Trak2014 rows and RelayState
 * rows. Each table class declares one FieldDescription per column, builds the column array once in
 * GetFieldsDescription and turns change logging off in its constructor. Both tables start with an
 * Identity id column. Only the RelayState table overrides GetCashType, so the Trak2014 table keeps
 * whatever caching its base class chooses.
 */
using Dataset;

namespace NortaTro
{
    #region CTableTrak2014
    public class CTableTrak2014 : CTable<Trak2014, CDatabaseLantania>
    {
        /// <summary>
        /// Filled on the first GetFieldsDescription call; later calls return this same instance.
        /// </summary>
        private FieldDescription[] _fd;
        public FieldDescription id = new FieldDescription(typeof(Trak2014), "id", "int", 0, FieldDescription.fieldProp.Identity);
        /// <summary>
        /// Unlike DeviceId in the other tables in these files, this one carries no ForeignKey flag.
        /// </summary>
        public FieldDescription DeviceId = new FieldDescription(typeof(Trak2014), "DeviceId", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription lat = new FieldDescription(typeof(Trak2014), "lat", "decimal", 9, FieldDescription.fieldProp.Empty);
        public FieldDescription lng = new FieldDescription(typeof(Trak2014), "lng", "decimal", 9, FieldDescription.fieldProp.Empty);
        public FieldDescription Dat1 = new FieldDescription(typeof(Trak2014), "Dat1", "DateTime", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Speed = new FieldDescription(typeof(Trak2014), "Speed", "decimal", 4, FieldDescription.fieldProp.Empty);
        public FieldDescription Voltage = new FieldDescription(typeof(Trak2014), "Voltage", "decimal", 3, FieldDescription.fieldProp.Empty);
        public FieldDescription Motor = new FieldDescription(typeof(Trak2014), "Motor", "bool", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Flags = new FieldDescription(typeof(Trak2014), "Flags", "int", 0, FieldDescription.fieldProp.Empty);
        /// <summary>
        /// Vtoplivo through FuelV, six columns in all, are the ones in this table flagged Nullable.
        /// </summary>
        public FieldDescription Vtoplivo = new FieldDescription(typeof(Trak2014), "Vtoplivo", "int", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription Freq = new FieldDescription(typeof(Trak2014), "Freq", "int", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription Temperature = new FieldDescription(typeof(Trak2014), "Temperature", "int", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription Ftoplivo = new FieldDescription(typeof(Trak2014), "Ftoplivo", "int", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription vers = new FieldDescription(typeof(Trak2014), "vers", "int", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription FuelT = new FieldDescription(typeof(Trak2014), "FuelT", "int", 0, FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// FuelV alone writes its type name with a question mark, which matches the decimal?
        /// property it maps to in Trak2014.
        /// </summary>
        public FieldDescription FuelV = new FieldDescription(typeof(Trak2014), "FuelV", "decimal?", 5, FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// Private, so a table can only be created with a database.
        /// </summary>
        private CTableTrak2014() { }
        public CTableTrak2014(CDatabaseLantania db)
            : base(db)
        {
            IsChangesLog = false;
        }
        override public FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                // Sixteen columns in declaration order; a column declared above but missing from
                // this list is not returned.
                _fd = new FieldDescription[]{id,DeviceId,lat,lng,Dat1,Speed,Voltage,Motor,Flags,Vtoplivo,Freq,Temperature,
                Ftoplivo,vers,FuelT,FuelV };
            }
            return _fd;
        }
    }
    #endregion CTableTrak2014
    #region CTableRelayState
    public class CTableRelayState : CTable<RelayState, CDatabaseLantania>
    {
        private FieldDescription[] _fd;
        public FieldDescription id = new FieldDescription(typeof(RelayState), "id", "int", 0, FieldDescription.fieldProp.Identity);
        /// <summary>
        /// Both link columns of a relay row are flagged ForeignKey without Empty, unlike DeviceId
        /// in the mileage tables.
        /// </summary>
        public FieldDescription DeviceId = new FieldDescription(typeof(RelayState), "DeviceId", "int", 0, FieldDescription.fieldProp.ForeignKey);
        public FieldDescription RecipientId = new FieldDescription(typeof(RelayState), "RecipientId", "int", 0, FieldDescription.fieldProp.ForeignKey);
        public FieldDescription FarId = new FieldDescription(typeof(RelayState), "FarId", "string", 32, FieldDescription.fieldProp.Empty);
        public FieldDescription LastTrakId = new FieldDescription(typeof(RelayState), "LastTrakId", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription RtrStatus = new FieldDescription(typeof(RelayState), "RtrStatus", "int", 0, FieldDescription.fieldProp.Empty);
        private CTableRelayState() { }
        public CTableRelayState(CDatabaseLantania db)
            : base(db)
        {
            IsChangesLog = false;
        }
        override public FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                // Six columns in declaration order, built once and then shared by every caller.
                _fd = new FieldDescription[] { id, DeviceId, RecipientId, FarId, LastTrakId, RtrStatus };
            }
            return _fd;
        }
        /// <summary>
        /// NowCash, the same choice the two mileage tables make.
        /// </summary>
        override public CasheType GetCashType() { return CasheType.NowCash; }
    }
    #endregion CTableRelayState
}
