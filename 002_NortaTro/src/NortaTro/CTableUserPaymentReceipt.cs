/*
 * Maps UserPaymentReceipt objects onto a table whose name is built from TablePrefix() plus a fixed
 * suffix rather than left to the base. The row is keyed by UserId instead of a separate id column.
 * GetFieldsDescription returns the six columns as one cached array; changes logging is off and no
 * GetCashType override is given.
 */
using System;
using Dataset;

namespace NortaTro
{
    public class CTableUserPaymentReceipt : CTable<UserPaymentReceipt, CDatabaseLantania>
    {
        /// <summary>
        /// The result is whatever TablePrefix() returns followed directly by UserPaymentReceipt,
        /// with no separator added.
        /// </summary>
        public override string TableName()
        {
            return TablePrefix() + "UserPaymentReceipt";
        }

        private CTableUserPaymentReceipt() : base(null)
        {
        }
        public CTableUserPaymentReceipt(CDatabaseLantania db) : base(db) { IsChangesLog = false; }

        /// <summary>
        /// UserId is the Identity column and is also flagged Updatable, the two flags joined by
        /// bitwise or.
        /// </summary>
        public FieldDescription UserId = new FieldDescription(typeof(UserPaymentReceipt), "UserId", "int", 0, FieldDescription.fieldProp.Identity | FieldDescription.fieldProp.Updatable);
        public FieldDescription Subject = new FieldDescription(typeof(UserPaymentReceipt), "Subject", "string", 256, FieldDescription.fieldProp.Nullable);
        public FieldDescription Name = new FieldDescription(typeof(UserPaymentReceipt), "Name", "string", 256, FieldDescription.fieldProp.Nullable);
        public FieldDescription Address = new FieldDescription(typeof(UserPaymentReceipt), "Address", "string", 256, FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// DateTime is the only column here that is neither Nullable nor a string. Sum is kept as
        /// text, with the same 256 argument as the other strings.
        /// </summary>
        public FieldDescription DateTime = new FieldDescription(typeof(UserPaymentReceipt), "DateTime", "DateTime", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Sum = new FieldDescription(typeof(UserPaymentReceipt), "Sum", "string", 256, FieldDescription.fieldProp.Nullable);

        FieldDescription[] _fd = null;

        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                _fd = new[]
                {
                    UserId,
                    Subject,
                    Name,
                    Address,
                    DateTime,
                    Sum
                };
            }
            return _fd;
        }

    }
}
