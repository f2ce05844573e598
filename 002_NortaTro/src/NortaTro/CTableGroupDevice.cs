/*
 * Describes the GroupDevice table to the Dataset layer with four column descriptors. UserId is a
 * foreign key that also carries the Empty flag. The descriptors are returned through an array
 * built on first request and reused afterwards.
 */
using System;
using Dataset;

namespace NortaTro
{
    public class CTableGroupDevice: CTable<GroupDevice, CDatabaseLantania>
    {
        /// <summary>
        /// Private, so the table can only be built with a database.
        /// </summary>
        private CTableGroupDevice() { }
        public CTableGroupDevice(CDatabaseLantania db)
            : base(db)
        {
            // Turns the base IsChangesLog flag off.
            IsChangesLog = false;
        }

        public FieldDescription id = new FieldDescription(typeof(GroupDevice), "id", "int", 0, FieldDescription.fieldProp.Identity);
        public FieldDescription Name = new FieldDescription(typeof(GroupDevice), "Name", "string", 128, FieldDescription.fieldProp.Empty);
        public FieldDescription Comment = new FieldDescription(typeof(GroupDevice), "Comment", "string", 256, FieldDescription.fieldProp.Nullable);
        public FieldDescription UserId = new FieldDescription(typeof(GroupDevice), "UserId", "int", 0, FieldDescription.fieldProp.Empty | FieldDescription.fieldProp.ForeignKey);

        private FieldDescription[] _fd = null;
        /// <summary>
        /// Every call after the first returns the same cached array instance.
        /// </summary>
        public override FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                _fd = new FieldDescription[] {
                id,
                Name,
                Comment,
                UserId
                };
            }
            return _fd;
        }
    }
}
