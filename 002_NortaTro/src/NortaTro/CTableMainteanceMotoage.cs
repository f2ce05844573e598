/*
 * Maps MainteanceMotoage objects onto a database table. The FieldDescription fields list its
 * twelve columns with type text and flags, and GetFieldsDescription returns them to the base
 * CTable as one array. The layout matches the MainteanceMileage table column for column, with
 * SpanMotoage, ExpectedMotoage and DoneMotoage in place of the mileage columns. The table is tied
 * to a CDatabaseLantania, has IsChangesLog off and reports CasheType.NowCash.
 */
using System;
using Dataset;

namespace NortaTro
{
    public class CTableMainteanceMotoage : CTable<MainteanceMotoage, CDatabaseLantania>
    {
        /// <summary>
        /// Private parameterless constructor with a null database; only code inside this class can
        /// call it.
        /// </summary>
        private CTableMainteanceMotoage() : base(null)
        {
        }
        /// <summary>
        /// Used with a real database; changes logging is switched off once the base has been
        /// constructed.
        /// </summary>
        public CTableMainteanceMotoage(CDatabaseLantania db) : base(db) { IsChangesLog = false; }

        public FieldDescription id = new FieldDescription(typeof(MainteanceMotoage), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public FieldDescription MainteanceId = new FieldDescription(typeof(MainteanceMotoage), "MainteanceId", "int", 0, FieldDescription.fieldProp.ForeignKey);
        public FieldDescription OrderNom = new FieldDescription(typeof(MainteanceMotoage), "OrderNom", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription SpanMotoage = new FieldDescription(typeof(MainteanceMotoage), "SpanMotoage", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription ExpectedMotoage = new FieldDescription(typeof(MainteanceMotoage), "ExpectedMotoage", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription IsDone = new FieldDescription(typeof(MainteanceMotoage), "IsDone", "bool", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription DoneMotoage = new FieldDescription(typeof(MainteanceMotoage), "DoneMotoage", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription DoneDate = new FieldDescription(typeof(MainteanceMotoage), "DoneDate", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription PassageDate = new FieldDescription(typeof(MainteanceMotoage), "PassageDate", "DateTime?", 0, FieldDescription.fieldProp.Nullable);
        public FieldDescription Comment = new FieldDescription(typeof(MainteanceMotoage), "Comment", "string", 256, FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// MessageId carries both NotUpdatable and ForeignKey, while MainteanceId is a ForeignKey
        /// without the NotUpdatable flag.
        /// </summary>
        public FieldDescription MessageId = new FieldDescription(typeof(MainteanceMotoage), "MessageId", "int", 0, FieldDescription.fieldProp.NotUpdatable | FieldDescription.fieldProp.ForeignKey);
        public FieldDescription CurrentSpan = new FieldDescription(typeof(MainteanceMotoage), "CurrentSpan", "int", 0, FieldDescription.fieldProp.Empty);

        /// <summary>
        /// Cached column array, filled lazily by GetFieldsDescription.
        /// </summary>
        FieldDescription[] _fd = null;

        public override FieldDescription[] GetFieldsDescription()
        {
            // On the first call the array is built in this order; later calls return that same
            // array, so a field left out of the list never appears in it.
            if (_fd == null)
            {
                _fd = new[]
                {
                    id,
                    MainteanceId,
                    OrderNom,
                    SpanMotoage,
                    ExpectedMotoage,
                    IsDone,
                    DoneMotoage,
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
