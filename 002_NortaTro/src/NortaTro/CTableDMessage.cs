/*
 * Describes the DMessage table's columns: each public FieldDescription ties a DMessage property to
 * a column name, a type string, a size and a flag, and GetFieldsDescription returns them together
 * as one array. The constructor binds the table to a CDatabaseLantania and clears IsChangesLog,
 * and GetCashType picks NowCash for this table.
 */
namespace NortaTro {
    using System;
    using Dataset;
    public class CTableDMessage : CTable<DMessage, CDatabaseLantania> {
        private FieldDescription[] _fd;
        public FieldDescription id = new FieldDescription(typeof(DMessage), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public FieldDescription DateTime = new FieldDescription(typeof(DMessage), "DateTime", "DateTime", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription DeviceId = new FieldDescription(typeof(DMessage), "DeviceId", "int", 0, FieldDescription.fieldProp.ForeignKey);
        public FieldDescription TypeId = new FieldDescription(typeof(DMessage), "TypeId", "int", 0, FieldDescription.fieldProp.ForeignKey);
        public FieldDescription Text = new FieldDescription(typeof(DMessage), "Text", "string", 500, FieldDescription.fieldProp.Nullable);
        public FieldDescription Value = new FieldDescription(typeof(DMessage), "Value", "int", 0, FieldDescription.fieldProp.Nullable);
        /// <summary>
        /// DValue is the only column with a nullable type string, matching the decimal? property on
        /// DMessage, and its size argument is 18.
        /// </summary>
        public FieldDescription DValue = new FieldDescription(typeof(DMessage), "DValue", "decimal?", 18, FieldDescription.fieldProp.Nullable);
        public FieldDescription TrackId = new FieldDescription(typeof(DMessage), "TrackId", "int", 0, FieldDescription.fieldProp.ForeignKey);

        private CTableDMessage() {
        }

        public CTableDMessage(CDatabaseLantania db) : base(db) {
            IsChangesLog = false;
        }

        public override FieldDescription[] GetFieldsDescription() {
            // The array is built on the first call and then reused, so every call returns the same
            // instance holding these very field objects in this order.
            if (_fd == null) {
                _fd = new FieldDescription[]{
					id, DateTime, DeviceId, TypeId, Text, Value, DValue, TrackId
				};
            }
            return _fd;
        }

        public override CasheType GetCashType() {
            return CasheType.NowCash;
        }
    }

}
