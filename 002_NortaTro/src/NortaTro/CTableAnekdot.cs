/*
 * Describes the storage columns for Anekdot: four field descriptors, a lazily built array of them
 * for the base table, and change logging switched off in the constructor. Unlike the other tables
 * here, it does not override GetCashType, so the base class's default cache mode applies.
 */
using System;

namespace NortaTro
{
    /// <summary>
    /// Anekdot, Таблица (хранилище)
    /// </summary>
    public class CTableAnekdot : Dataset.CTable<Anekdot, CDatabaseLantania>
    {
        /// <summary>
        /// Column names are string literals, so the compiler does not catch a rename of an Anekdot
        /// property here.
        /// </summary>
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(Anekdot), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        public Dataset.FieldDescription Text = new Dataset.FieldDescription(typeof(Anekdot), "Text", "string", 0, Dataset.FieldDescription.fieldProp.Nullable);
        public Dataset.FieldDescription Image = new Dataset.FieldDescription(typeof(Anekdot), "Image", "Image", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription DateTime = new Dataset.FieldDescription(typeof(Anekdot), "DateTime", "DateTime?", 0, Dataset.FieldDescription.fieldProp.Nullable);

        private Dataset.FieldDescription[] _fd;

        private CTableAnekdot() { }

        public CTableAnekdot(CDatabaseLantania db)
            : base(db)
        {
            this.IsChangesLog = false;
        }

        public override Dataset.FieldDescription[] GetFieldsDescription()
        {
            // The array is built on the first call and cached; later calls return the same array
            // instance.
            if (_fd == null)
            {
                _fd = new Dataset.FieldDescription[]{
                    id
                    ,Text
                    ,Image
                    ,DateTime
                };
            }
            return _fd;
        }
    }
}
