/*
 * Maps MainteancePattern objects onto a database table. Nine FieldDescription fields name its
 * columns, GetFieldsDescription returns them as one cached array, and GetCashType reports
 * CasheType.NowCash. The table is tied to a CDatabaseLantania and built with IsChangesLog off.
 */
using Dataset;

namespace NortaTro
{
    public class CTableMainteancePattern : CTable<MainteancePattern, CDatabaseLantania>
    {
        /// <summary>
        /// Private parameterless constructor; it gives the base a null database.
        /// </summary>
        private CTableMainteancePattern() : base(null)
        {
        }
        /// <summary>
        /// IsChangesLog is turned off after the base constructor has run.
        /// </summary>
        public CTableMainteancePattern(CDatabaseLantania db) : base(db) { IsChangesLog = false; }

        public FieldDescription id = new FieldDescription(typeof(MainteancePattern), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public FieldDescription Name = new FieldDescription(typeof(MainteancePattern), "Name", "string", 128, FieldDescription.fieldProp.Empty);
        /// <summary>
        /// TypeId is the only ForeignKey here. The three string columns carry nonzero fourth
        /// arguments (128, 128 and 256) and none is marked Nullable, unlike the Comment columns of
        /// the mileage and motoage tables.
        /// </summary>
        public FieldDescription TypeId = new FieldDescription(typeof(MainteancePattern), "TypeId", "int", 0, FieldDescription.fieldProp.ForeignKey);
        public FieldDescription AlertCount = new FieldDescription(typeof(MainteancePattern), "AlertCount", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription MainteanceName = new FieldDescription(typeof(MainteancePattern), "MainteanceName", "string", 128, FieldDescription.fieldProp.Empty);
        public FieldDescription MainteanceText = new FieldDescription(typeof(MainteancePattern), "MainteanceText", "string", 256, FieldDescription.fieldProp.Empty);
        public FieldDescription AlertSpanDays = new FieldDescription(typeof(MainteancePattern), "AlertSpanDays", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription AlertSpanMileage = new FieldDescription(typeof(MainteancePattern), "AlertSpanMileage", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription AlertSpanMotoage = new FieldDescription(typeof(MainteancePattern), "AlertSpanMotoage", "int", 0, FieldDescription.fieldProp.Empty);

        /// <summary>
        /// Null until GetFieldsDescription first runs; from then on it holds the returned array.
        /// </summary>
        FieldDescription[] _fd = null;

        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                // Listed in declaration order; the trailing comma after AlertSpanMotoage adds no
                // element.
                _fd = new[]
                {
                    id,
                    Name,
                    TypeId,
                    AlertCount,
                    MainteanceName,
                    MainteanceText,
                    AlertSpanDays,
                    AlertSpanMileage,
                    AlertSpanMotoage,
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
