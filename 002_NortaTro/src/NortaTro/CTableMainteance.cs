/*
 * Describes the twenty storage columns of a maintenance record for Mainteance objects and hands
 * them to the base table as one ordered, lazily created array. Apart from the identity id, four
 * columns are flagged only as foreign keys, and none is flagged InPrimaryKey. The remaining
 * columns hold a done flag, alert and relapse counters, a creation snapshot in days, mileage and
 * motoage, and repeat and alert spans in those same three units. Change logging is turned off in
 * the constructor, and the cache mode is NowCash.
 */
using System;

namespace NortaTro
{
    /// <summary>
    /// Техобслуживание, табличные данные
    /// </summary>
    public class CTableMainteance : Dataset.CTable<Mainteance, CDatabaseLantania>
    {
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(Mainteance), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        /// <summary>
        /// TypeId, DeviceId and UserId carry ForeignKey without InPrimaryKey. This differs from
        /// DeviceId in CTableDemoTrak, where the same flag is combined with InPrimaryKey.
        /// </summary>
        public Dataset.FieldDescription TypeId = new Dataset.FieldDescription(typeof(Mainteance), "TypeId", "int", 0, Dataset.FieldDescription.fieldProp.ForeignKey);
        public Dataset.FieldDescription DeviceId = new Dataset.FieldDescription(typeof(Mainteance), "DeviceId", "int", 0, Dataset.FieldDescription.fieldProp.ForeignKey);
        public Dataset.FieldDescription UserId = new Dataset.FieldDescription(typeof(Mainteance), "UserId", "int", 0, Dataset.FieldDescription.fieldProp.ForeignKey);
        public Dataset.FieldDescription IsDone = new Dataset.FieldDescription(typeof(Mainteance), "IsDone", "bool", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription AlertCount = new Dataset.FieldDescription(typeof(Mainteance), "AlertCount", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Relapse = new Dataset.FieldDescription(typeof(Mainteance), "Relapse", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription RelapseCount = new Dataset.FieldDescription(typeof(Mainteance), "RelapseCount", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        /// <summary>
        /// CreationDate uses the non-nullable "DateTime" type string with Empty, whereas Anekdot's
        /// optional date is declared as "DateTime?" with Nullable.
        /// </summary>
        public Dataset.FieldDescription CreationDate = new Dataset.FieldDescription(typeof(Mainteance), "CreationDate", "DateTime", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription CreationMileage = new Dataset.FieldDescription(typeof(Mainteance), "CreationMileage", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription CreationMotoage = new Dataset.FieldDescription(typeof(Mainteance), "CreationMotoage", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription SpanDays = new Dataset.FieldDescription(typeof(Mainteance), "SpanDays", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription SpanMileage = new Dataset.FieldDescription(typeof(Mainteance), "SpanMileage", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription SpanMotoage = new Dataset.FieldDescription(typeof(Mainteance), "SpanMotoage", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        /// <summary>
        /// Name and Text are the only columns here with a nonzero fourth argument, 128 and 256;
        /// every int, bool and DateTime column passes 0.
        /// </summary>
        public Dataset.FieldDescription Name = new Dataset.FieldDescription(typeof(Mainteance), "Name", "string", 128, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Text = new Dataset.FieldDescription(typeof(Mainteance), "Text", "string", 256, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription AlertSpanDays = new Dataset.FieldDescription(typeof(Mainteance), "AlertSpanDays", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription AlertSpanMileage = new Dataset.FieldDescription(typeof(Mainteance), "AlertSpanMileage", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription AlertSpanMotoage = new Dataset.FieldDescription(typeof(Mainteance), "AlertSpanMotoage", "int", 0, Dataset.FieldDescription.fieldProp.Empty);
        /// <summary>
        /// PatternId is a foreign key; the Identity id alone is the key.
        /// </summary>
        public Dataset.FieldDescription PatternId = new Dataset.FieldDescription(typeof(Mainteance), "PatternId", "int", 0, Dataset.FieldDescription.fieldProp.ForeignKey);
        private Dataset.FieldDescription[] _fd;

        /// <summary>
        /// Kept private so that a table is only created with a database passed to the base
        /// constructor.
        /// </summary>
        private CTableMainteance() { }

        public CTableMainteance(CDatabaseLantania db)
            : base(db)
        {
            this.IsChangesLog = false;
        }

        public override Dataset.FieldDescription[] GetFieldsDescription()
        {
            // Built once on the first call and then reused. A new descriptor field has no effect
            // through this method unless it is also added to this array; the array is never
            // rebuilt after the first call.
            if (_fd == null)
            {
                _fd = new Dataset.FieldDescription[]{
                     id
                    ,TypeId
                    ,DeviceId
                    ,UserId
                    ,IsDone  
                    ,AlertCount
                    ,Relapse
                    ,RelapseCount
                    ,CreationDate 
                    ,CreationMileage 
                    ,CreationMotoage 
                    ,SpanDays 
                    ,SpanMileage 
                    ,SpanMotoage 
                    ,Name 
                    ,Text 
                    ,AlertSpanDays 
                    ,AlertSpanMileage 
                    ,AlertSpanMotoage  
                    ,PatternId
                };
            }
            return _fd;
        }

        /// <summary>
        /// NowCash differs from the MemCash used by the track and status tables and from the
        /// FullMemCash used by the style table.
        /// </summary>
        public override Dataset.CasheType GetCashType()
        {
            return Dataset.CasheType.NowCash;
        }

    }
}
