/*
 * Maps MainteanceMileage objects onto a database table for the Dataset layer. Each public
 * FieldDescription names one column and gives the base CTable its type text and flags.
 * GetFieldsDescription returns all of them as one array in declaration order. The table belongs to
 * the CDatabaseLantania passed to the constructor, runs with IsChangesLog off, and reports
 * CasheType.NowCash from GetCashType. Column names match the MainteanceMileage property names one
 * for one.
 */
using System;
using Dataset;

namespace NortaTro
{
    public class CTableMainteanceMileage : CTable<MainteanceMileage, CDatabaseLantania>
    {
        /// <summary>
        /// Being private, this constructor stops outside code from building a table without a
        /// database; it hands the base a null database.
        /// </summary>
        private CTableMainteanceMileage() : base(null)
        {
        }
        /// <summary>
        /// IsChangesLog is set after base(db) has run, so it replaces whatever value the base
        /// constructor left.
        /// </summary>
        public CTableMainteanceMileage(CDatabaseLantania db) : base(db) { IsChangesLog = false; }

        public FieldDescription id = new FieldDescription(typeof(MainteanceMileage), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public FieldDescription MainteanceId = new FieldDescription(typeof(MainteanceMileage), "MainteanceId", "int", 0, FieldDescription.fieldProp.ForeignKey);
        public FieldDescription OrderNom = new FieldDescription(typeof(MainteanceMileage), "OrderNom", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription SpanMileage = new FieldDescription(typeof(MainteanceMileage), "SpanMileage", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription ExpectedMileage = new FieldDescription(typeof(MainteanceMileage), "ExpectedMileage", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription IsDone = new FieldDescription(typeof(MainteanceMileage), "IsDone", "bool", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription DoneMileage = new FieldDescription(typeof(MainteanceMileage), "DoneMileage", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription DoneDate = new FieldDescription(typeof(MainteanceMileage), "DoneDate", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription PassageDate = new FieldDescription(typeof(MainteanceMileage), "PassageDate", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription Comment = new FieldDescription(typeof(MainteanceMileage), "Comment", "string", 256, FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// Flags combine by bitwise or, so MessageId is both NotUpdatable and ForeignKey. The only
        /// Identity column is id, and only the two dates and Comment are Nullable.
        /// </summary>
        public FieldDescription MessageId = new FieldDescription(typeof(MainteanceMileage), "MessageId", "int", 0, FieldDescription.fieldProp.NotUpdatable | FieldDescription.fieldProp.ForeignKey);
        public FieldDescription CurrentSpan = new FieldDescription(typeof(MainteanceMileage), "CurrentSpan", "int", 0, FieldDescription.fieldProp.Empty);

        /// <summary>
        /// Holds the built column array; it stays null until the first GetFieldsDescription call.
        /// </summary>
        FieldDescription[] _fd = null;

        public override FieldDescription[] GetFieldsDescription()
        {
            // The array is built once, and the same instance is returned afterwards. A column
            // declared as a field but not listed here is not in the result.
            if (_fd == null)
            {
                _fd = new[]
                {
                    id,
                    MainteanceId,
                    OrderNom,
                    SpanMileage,
                    ExpectedMileage,
                    IsDone,
                    DoneMileage,
                    DoneDate,
                    PassageDate,
                    Comment,
                    MessageId,
                    CurrentSpan
                };
            }
            return _fd;
        }
        public override CasheType GetCashType()
        {
            return CasheType.NowCash;
        }
    }

}
