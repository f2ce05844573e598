/*
 * Describes the UserInvoice table to the generic CTable base: twenty column descriptors covering
 * invoice number, date, sum, parties, bank details, tax codes, paid and hidden flags, a status and
 * an origin code. The descriptors are public fields, and GetFieldsDescription gathers them into
 * one cached array. No GetCashType override appears here, so the caching mode is whatever CTable
 * supplies.
 */
using System;
using Dataset;


namespace NortaTro
{
    public class CTableUserInvoice : CTable<UserInvoice, CDatabaseLantania>
    {
        FieldDescription[] _fd = null;
        public FieldDescription id = new FieldDescription(typeof(UserInvoice), "id", "int", 0, FieldDescription.fieldProp.Identity);
        /// <summary>
        /// The two property flags are combined with a bitwise OR, so this column is both a foreign
        /// key and marked IgnoreInJoinXref.
        /// </summary>
        public FieldDescription UserId = new FieldDescription(typeof(UserInvoice), "UserId", "int", 0, FieldDescription.fieldProp.ForeignKey | FieldDescription.fieldProp.IgnoreInJoinXref);
        public FieldDescription Nom = new FieldDescription(typeof(UserInvoice), "Nom", "string", 16, FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// Uses the nullable type name DateTime? together with the Nullable flag, so an invoice may
        /// have no date.
        /// </summary>
        public FieldDescription Date = new FieldDescription(typeof(UserInvoice), "Date", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// The size argument is 18 for this decimal column, whereas the other non-string columns
        /// here pass 0.
        /// </summary>
        public FieldDescription Sum = new FieldDescription(typeof(UserInvoice), "Sum", "decimal", 18, FieldDescription.fieldProp.Empty);
        public FieldDescription Supplier = new FieldDescription(typeof(UserInvoice), "Supplier", "string", 512, FieldDescription.fieldProp.Nullable);
        public FieldDescription Buyer = new FieldDescription(typeof(UserInvoice), "Buyer", "string", 512, FieldDescription.fieldProp.Nullable);
        public FieldDescription BankName = new FieldDescription(typeof(UserInvoice), "BankName", "string", 128, FieldDescription.fieldProp.Nullable);
        public FieldDescription BankBIK = new FieldDescription(typeof(UserInvoice), "BankBIK", "string", 16, FieldDescription.fieldProp.Nullable);
        public FieldDescription BankCorrAccount = new FieldDescription(typeof(UserInvoice), "BankCorrAccount", "string", 32, FieldDescription.fieldProp.Nullable);
        public FieldDescription BankUserAccount = new FieldDescription(typeof(UserInvoice), "BankUserAccount", "string", 32, FieldDescription.fieldProp.Nullable);
        public FieldDescription NameShort = new FieldDescription(typeof(UserInvoice), "NameShort", "string", 64, FieldDescription.fieldProp.Nullable);
        public FieldDescription INN = new FieldDescription(typeof(UserInvoice), "INN", "string", 16, FieldDescription.fieldProp.Nullable);
        public FieldDescription KPP = new FieldDescription(typeof(UserInvoice), "KPP", "string", 16, FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// Paid, UserHidden and AdminHidden are bool columns with the Empty flag rather than
        /// Nullable.
        /// </summary>
        public FieldDescription Paid = new FieldDescription(typeof(UserInvoice), "Paid", "bool", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Comment = new FieldDescription(typeof(UserInvoice), "Comment", "string", 512, FieldDescription.fieldProp.Nullable);
        public FieldDescription UserHidden = new FieldDescription(typeof(UserInvoice), "UserHidden", "bool", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription AdminHidden = new FieldDescription(typeof(UserInvoice), "AdminHidden", "bool", 0, FieldDescription.fieldProp.Empty);
        /// <summary>
        /// RBKMoneyStatus and Origin are plain int columns with the Empty flag.
        /// </summary>
        public FieldDescription RBKMoneyStatus = new FieldDescription(typeof(UserInvoice), "RBKMoneyStatus", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Origin = new FieldDescription(typeof(UserInvoice), "Origin", "int", 0, FieldDescription.fieldProp.Empty);

        #region конструкторы.
        /// <summary>
        /// Запрещаем создание таблицы без базы.
        /// </summary>
        private CTableUserInvoice() { }
        /// <summary>
        /// Change logging is turned off in the constructor, so it applies from the moment the table
        /// exists.
        /// </summary>
        public CTableUserInvoice(CDatabaseLantania db) : base(db) { IsChangesLog = false; }
        public override FieldDescription[] GetFieldsDescription()
        {
            // Built once on the first call and stored in _fd; the order of the initializer is the
            // column order callers receive.
            return _fd == null ? _fd = new FieldDescription[]
          {
            id
            ,UserId
            ,Nom
            ,Date
            ,Sum
            ,Supplier
            ,Buyer
            ,BankName
            ,BankBIK
            ,BankCorrAccount
            ,BankUserAccount
            ,NameShort
            ,INN
            ,KPP
            ,Paid
            ,Comment
            ,UserHidden
            ,AdminHidden
            ,RBKMoneyStatus
            ,Origin
          } : _fd;
        }
        #endregion
    }
}
