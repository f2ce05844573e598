/*
 * Describes how three record types are stored in CDatabaseLantania: waybills, users and user
 * details. Each class lists one FieldDescription per column, gathers them once into a cached array
 * in GetFieldsDescription and sets change logging in its constructor. The user table differs most.
 * It turns change logging on, flags username and password with ChangesLog, overrides TableName and
 * keeps its rows under FullMemCash. UserDetails rows point to a user through the UserId column,
 * which UserDetails.User turns into a User through the database's User table.
 */
using Dataset;

namespace NortaTro
{
    #region CTableWaybill - путевые листы

    /// <summary>
    /// Table description for waybills. A waybill is keyed by its date, device and user, so
    /// saving or caching one touches only that device's waybill of the day.
    /// </summary>
    public class CTableWaybill : CTable<Waybill, CDatabaseLantania>
    {
        /// <summary>
        /// Built on the first GetFieldsDescription call and reused on every later call.
        /// </summary>
        private FieldDescription[] _fd;
        /// <summary>
        /// Date carries InPrimaryKey without Empty, while the two id key columns below also carry
        /// ForeignKey.
        /// </summary>
        public FieldDescription Date = new FieldDescription(typeof(Waybill), "Date", "DateTime", 0, FieldDescription.fieldProp.InPrimaryKey);
        public FieldDescription DeviceId = new FieldDescription(typeof(Waybill), "DeviceId", "int", 0, FieldDescription.fieldProp.InPrimaryKey | FieldDescription.fieldProp.ForeignKey);
        public FieldDescription UserId = new FieldDescription(typeof(Waybill), "UserId", "int", 0, FieldDescription.fieldProp.InPrimaryKey | FieldDescription.fieldProp.ForeignKey);
        /// <summary>
        /// The only Nullable column of the waybill table; 2048, the number after its type name, is
        /// the largest such number in these files.
        /// </summary>
        public FieldDescription GeoNomList = new FieldDescription(typeof(Waybill), "GeoNomList", "string", 2048, FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// Private, so a waybill table can only be built around a database.
        /// </summary>
        private CTableWaybill() { }
        public CTableWaybill(CDatabaseLantania db)
            : base(db)
        {
            // Waybill changes are not logged, in contrast to the user table below.
            IsChangesLog = false;
        }
        override public FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                // The three key columns come first, in declaration order.
                _fd = new FieldDescription[] { Date, DeviceId, UserId, GeoNomList };
            }
            return _fd;
        }
    }
    #endregion CTableWaybill
    #region CTableUser - пользователи
    public class CTableUser : CTable<User, CDatabaseLantania>
    {
        /// <summary>
        /// Cached array of all 27 user columns, created on the first GetFieldsDescription call.
        /// </summary>
        private FieldDescription[] _fd;
        public FieldDescription id = new FieldDescription(typeof(User), "id", "int", 0, FieldDescription.fieldProp.Identity);
        /// <summary>
        /// username and password are the only columns flagged ChangesLog, and this is the only
        /// table in these files whose constructor sets IsChangesLog to true.
        /// </summary>
        public FieldDescription username = new FieldDescription(typeof(User), "username", "string", 128, FieldDescription.fieldProp.ChangesLog);
        public FieldDescription email = new FieldDescription(typeof(User), "email", "string", 128, FieldDescription.fieldProp.Empty);
        public FieldDescription phone = new FieldDescription(typeof(User), "phone", "string", 16, FieldDescription.fieldProp.Nullable);
        public FieldDescription password = new FieldDescription(typeof(User), "password", "string", 128, FieldDescription.fieldProp.ChangesLog);
        public FieldDescription profile = new FieldDescription(typeof(User), "profile", "string", 128, FieldDescription.fieldProp.Empty);
        public FieldDescription salt = new FieldDescription(typeof(User), "salt", "string", 128, FieldDescription.fieldProp.Empty);
        public FieldDescription TrackLen = new FieldDescription(typeof(User), "TrackLen", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription mapzoom = new FieldDescription(typeof(User), "mapzoom", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription maptype = new FieldDescription(typeof(User), "maptype", "string", 50, FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// ServiceCatId and UserCategoryId are the two columns flagged InIndex; UserCategoryId and
        /// StyleId are the two that also carry Lookup.
        /// </summary>
        public FieldDescription ServiceCatId = new FieldDescription(typeof(User), "ServiceCatId", "int", 0, FieldDescription.fieldProp.InIndex | FieldDescription.fieldProp.Empty);
        public FieldDescription trackshow = new FieldDescription(typeof(User), "trackshow", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription columns1 = new FieldDescription(typeof(User), "columns1", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription columns2 = new FieldDescription(typeof(User), "columns2", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription columns3 = new FieldDescription(typeof(User), "columns3", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription SpeedSheme = new FieldDescription(typeof(User), "SpeedSheme", "string", 255, FieldDescription.fieldProp.Empty);
        public FieldDescription StyleId = new FieldDescription(typeof(User), "StyleId", "int", 0, FieldDescription.fieldProp.Lookup | FieldDescription.fieldProp.Empty);
        public FieldDescription UserCategoryId = new FieldDescription(typeof(User), "UserCategoryId", "int", 0, FieldDescription.fieldProp.InIndex | FieldDescription.fieldProp.Lookup | FieldDescription.fieldProp.Empty);
        public FieldDescription IsBilling = new FieldDescription(typeof(User), "IsBilling", "bool", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription IsBillingDisplay = new FieldDescription(typeof(User), "IsBillingDisplay", "bool", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription GeoObjectNextNom = new FieldDescription(typeof(User), "GeoObjectNextNom", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription IsMainteanceRemind = new FieldDescription(typeof(User), "IsMainteanceRemind", "bool", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription IsDebtorRemind = new FieldDescription(typeof(User), "IsDebtorRemind", "bool", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription ReportEmails = new FieldDescription(typeof(User), "ReportEmails", "string", 512, FieldDescription.fieldProp.Nullable);
        public FieldDescription ReportFormat = new FieldDescription(typeof(User), "ReportFormat", "int", 0, FieldDescription.fieldProp.Empty);
        /// <summary>
        /// DataReg is the only user column whose type name carries a question mark, and it is
        /// flagged Nullable along with phone, maptype and ReportEmails.
        /// </summary>
        public FieldDescription DataReg = new FieldDescription(typeof(User), "DataReg", "DateTime?", 0, FieldDescription.fieldProp.Nullable);

        /// <summary>
        /// FlyMap comes last both here and in the array below, so a new column must be added in
        /// both places to be returned by GetFieldsDescription.
        /// </summary>
        public FieldDescription FlyMap = new FieldDescription(typeof(User), "FlyMap", "bool", 0, FieldDescription.fieldProp.Empty);
        

        /// <summary>
        /// Private, so a user table can only be created with a database.
        /// </summary>
        private CTableUser() { }
        public CTableUser(CDatabaseLantania db)
            : base(db)
        {
            // This is the one table in these files that logs its changes.
            IsChangesLog = true;
        }
        /// <summary>
        /// The table name is TablePrefix() followed by Users; it is the only table in these files
        /// that overrides TableName instead of inheriting it.
        /// </summary>
        override public string TableName() { return TablePrefix() + "Users"; }
        override public FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                // All 27 columns in the same order as their declarations; GetFieldsDescription
                // hands them out in this order.
                _fd = new FieldDescription[]{id, username, email, phone, password, profile, salt, TrackLen, mapzoom, maptype,ServiceCatId,
                trackshow, columns1, columns2, columns3, SpeedSheme, StyleId,UserCategoryId ,IsBilling, IsBillingDisplay, GeoObjectNextNom,
                IsMainteanceRemind, IsDebtorRemind,ReportEmails, ReportFormat, DataReg,FlyMap};
            }
            return _fd;
        }
        /// <summary>
        /// FullMemCash, where each other table here that overrides GetCashType returns NowCash.
        /// </summary>
        override public CasheType GetCashType() { return CasheType.FullMemCash; }
    } 
    #endregion CTableUser - пользователи
    #region CTableUserDetails - Реквизиты пользователей
    public class CTableUserDetails : CTable<UserDetails, CDatabaseLantania>
    {
        /// <summary>
        /// Filled once on first use and shared afterwards.
        /// </summary>
        private FieldDescription[] _fd;
        /// <summary>
        /// UserId is flagged Empty and ForeignKey; no column of this table carries InPrimaryKey or
        /// Identity.
        /// </summary>
        public FieldDescription UserId = new FieldDescription(typeof(UserDetails), "UserId", "int", 0, FieldDescription.fieldProp.Empty | FieldDescription.fieldProp.ForeignKey);
        /// <summary>
        /// Every column after UserId is a Nullable string, matching the UserDetails properties,
        /// which start out null.
        /// </summary>
        public FieldDescription NameShort = new FieldDescription(typeof(UserDetails), "NameShort", "string", 64, FieldDescription.fieldProp.Nullable);
        public FieldDescription NameFull = new FieldDescription(typeof(UserDetails), "NameFull", "string", 128, FieldDescription.fieldProp.Nullable);
        public FieldDescription INN = new FieldDescription(typeof(UserDetails), "INN", "string", 16, FieldDescription.fieldProp.Nullable);
        public FieldDescription KPP = new FieldDescription(typeof(UserDetails), "KPP", "string", 16, FieldDescription.fieldProp.Nullable);
        public FieldDescription Address = new FieldDescription(typeof(UserDetails), "Address", "string", 256, FieldDescription.fieldProp.Nullable);
        public FieldDescription Phone = new FieldDescription(typeof(UserDetails), "Phone", "string", 64, FieldDescription.fieldProp.Nullable);
        public FieldDescription BankName = new FieldDescription(typeof(UserDetails), "BankName", "string", 128, FieldDescription.fieldProp.Nullable);
        public FieldDescription BankBIK = new FieldDescription(typeof(UserDetails), "BankBIK", "string", 16, FieldDescription.fieldProp.Nullable);
        public FieldDescription BankCorrAccount = new FieldDescription(typeof(UserDetails), "BankCorrAccount", "string", 32, FieldDescription.fieldProp.Nullable);
        public FieldDescription BankUserAccount = new FieldDescription(typeof(UserDetails), "BankUserAccount", "string", 32, FieldDescription.fieldProp.Nullable);
        private CTableUserDetails() { }
        public CTableUserDetails(CDatabaseLantania db)
            : base(db)
        {
            // Change logging stays off for user details, although the user table logs its changes.
            IsChangesLog = false;
        }
        override public FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                // Eleven columns in declaration order.
                _fd = new FieldDescription[]{UserId, NameShort, NameFull, INN, KPP, Address, Phone, BankName, BankBIK, BankCorrAccount, BankUserAccount};
            }
            return _fd;
        }
    } 
    #endregion CTableUserDetails
}
