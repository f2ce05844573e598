/*
 * Maps DemoTrak measurements to storage with eight column descriptors, their ordered array for the
 * base table, and the MemCash mode. id is the identity column, while DeviceId is flagged both as
 * part of the primary key and as a foreign key. The public constructor passes the database object
 * to the base. The private parameterless constructor stops outside code from creating a table
 * without one.
 */
using System;
using Dataset;

namespace NortaTro
{
    /// <summary>
    /// Трэк Demo - один тестовый замер, Таблица (хранилище)
    /// </summary>
    public class CTableDemoTrak : CTable<DemoTrak, CDatabaseLantania>
    {
        public Dataset.FieldDescription id = new Dataset.FieldDescription(typeof(DemoTrak), "id", "int", 0, Dataset.FieldDescription.fieldProp.Identity);
        public Dataset.FieldDescription DeviceId = new Dataset.FieldDescription(typeof(DemoTrak), "DeviceId", "int", 0, Dataset.FieldDescription.fieldProp.InPrimaryKey | Dataset.FieldDescription.fieldProp.ForeignKey);
        /// <summary>
        /// The fourth argument is 0 for the int, DateTime and bool columns and nonzero only for the
        /// decimal columns in this table.
        /// </summary>
        public Dataset.FieldDescription lat = new Dataset.FieldDescription(typeof(DemoTrak), "lat", "decimal", 12, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription lng = new Dataset.FieldDescription(typeof(DemoTrak), "lng", "decimal", 12, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Dat1 = new Dataset.FieldDescription(typeof(DemoTrak), "Dat1", "DateTime", 0, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Speed = new Dataset.FieldDescription(typeof(DemoTrak), "Speed", "decimal", 6, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Voltage = new Dataset.FieldDescription(typeof(DemoTrak), "Voltage", "decimal", 4, Dataset.FieldDescription.fieldProp.Empty);
        public Dataset.FieldDescription Motor = new Dataset.FieldDescription(typeof(DemoTrak), "Motor", "bool", 0, Dataset.FieldDescription.fieldProp.Empty);

        private Dataset.FieldDescription[] _fd;

        private CTableDemoTrak() { }

        public CTableDemoTrak(CDatabaseLantania db) : base(db)
        {
            this.IsChangesLog = false;
        }

        public override Dataset.FieldDescription[] GetFieldsDescription()
        {
            // _fd is filled only once. The array follows the declaration order of the fields, and
            // every later call returns the same instance.
            if (_fd == null) 
            {
                _fd = new Dataset.FieldDescription[]{
                    id
                    ,DeviceId
                    ,lat
                    ,lng
                    ,Dat1
                    ,Speed
                    ,Voltage
                    ,Motor
                };
            }
            return _fd;
        }

        public override Dataset.CasheType GetCashType()
        {
            return Dataset.CasheType.MemCash;
        }

    }

}
