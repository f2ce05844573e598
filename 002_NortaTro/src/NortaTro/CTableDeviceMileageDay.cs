/*
 * Describes how DeviceMileageDay records are stored. The columns match the plain mileage table
 * minus RegDate, plus a DateDay key column and the MinVoltage and MaxVoltage columns.
 * GetFieldsDescription collects the eight descriptions into one cached array, change logging is
 * off and caching is NowCash.
 */
using System;
using Dataset;

namespace NortaTro
{
    #region CTableDeviceMileageDay - Пробег по суткам
    public class CTableDeviceMileageDay : CTable<DeviceMileageDay, CDatabaseLantania>
    {
        private FieldDescription[] _fd;

        /// <summary>
        /// A row is keyed by its device and its day.
        /// </summary>
        public FieldDescription DeviceId = new FieldDescription(typeof(DeviceMileageDay), "DeviceId", "int", 0, FieldDescription.fieldProp.Empty | FieldDescription.fieldProp.ForeignKey | FieldDescription.fieldProp.InPrimaryKey);
        /// <summary>
        /// Carries InPrimaryKey alone, without the Empty flag that every other column of this table
        /// has.
        /// </summary>
        public FieldDescription DateDay = new FieldDescription(typeof(DeviceMileageDay), "DateDay", "DateTime", 0, FieldDescription.fieldProp.InPrimaryKey);
        public FieldDescription LastTrakId = new FieldDescription(typeof(DeviceMileageDay), "LastTrakId", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Mileage = new FieldDescription(typeof(DeviceMileageDay), "Mileage", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Motoage = new FieldDescription(typeof(DeviceMileageDay), "Motoage", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription MaxSpeed = new FieldDescription(typeof(DeviceMileageDay), "MaxSpeed", "decimal", 6, FieldDescription.fieldProp.Empty);
        /// <summary>
        /// Both voltage columns use 4 as the number after their type name, where MaxSpeed uses 6.
        /// </summary>
        public FieldDescription MinVoltage = new FieldDescription(typeof(DeviceMileageDay), "MinVoltage", "decimal", 4, FieldDescription.fieldProp.Empty);
        public FieldDescription MaxVoltage = new FieldDescription(typeof(DeviceMileageDay), "MaxVoltage", "decimal", 4, FieldDescription.fieldProp.Empty);
        private CTableDeviceMileageDay() { }
        public CTableDeviceMileageDay(CDatabaseLantania db)
            : base(db)
        {
            IsChangesLog = false;
        }
        override public FieldDescription[] GetFieldsDescription()
        {
            // Built once; the array lists the two key columns first, in declaration order, and a
            // column declared above but left out of this list is not returned by
            // GetFieldsDescription.
            if (_fd == null)
            {
                _fd = new FieldDescription[] { DeviceId, DateDay, LastTrakId, Mileage, Motoage, MaxSpeed, MinVoltage, MaxVoltage };
            }
            return _fd;
        }
        override public CasheType GetCashType() { return CasheType.NowCash; }
    } 
    #endregion CTableDeviceMileageDay - Пробег по суткам
}
