/*
 * Describes how DeviceMileage records are stored in the CDatabaseLantania database. It declares
 * six column descriptions, gathers them once into an array in GetFieldsDescription, turns change
 * logging off and picks NowCash caching. None of its columns carries InPrimaryKey or Identity,
 * unlike the per-day table that follows.
 */
using System;
using Dataset;

namespace NortaTro
{
    #region CTableDeviceMileage - Пробег
    public class CTableDeviceMileage : CTable<DeviceMileage, CDatabaseLantania>
    {
        /// <summary>
        /// Filled on the first GetFieldsDescription call and returned unchanged afterwards, so
        /// every caller shares this one array.
        /// </summary>
        private FieldDescription[] _fd;

        /// <summary>
        /// DeviceId is the only column of this table flagged ForeignKey.
        /// </summary>
        public FieldDescription DeviceId = new FieldDescription(typeof(DeviceMileage), "DeviceId", "int", 0, FieldDescription.fieldProp.Empty | FieldDescription.fieldProp.ForeignKey);
        public FieldDescription LastTrakId = new FieldDescription(typeof(DeviceMileage), "LastTrakId", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Mileage = new FieldDescription(typeof(DeviceMileage), "Mileage", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription Motoage = new FieldDescription(typeof(DeviceMileage), "Motoage", "int", 0, FieldDescription.fieldProp.Empty);
        public FieldDescription MaxSpeed = new FieldDescription(typeof(DeviceMileage), "MaxSpeed", "decimal", 6, FieldDescription.fieldProp.Empty);
        public FieldDescription RegDate = new FieldDescription(typeof(DeviceMileage), "RegDate", "DateTime", 0, FieldDescription.fieldProp.Empty);
        /// <summary>
        /// Private, so code outside the class has to supply a database to create a table.
        /// </summary>
        private CTableDeviceMileage() { }
        public CTableDeviceMileage(CDatabaseLantania db)
            : base(db)
        {
            IsChangesLog = false;
        }
        override public FieldDescription[] GetFieldsDescription()
        {
            if (_fd == null)
            {
                _fd = new FieldDescription[] { DeviceId, LastTrakId, Mileage, Motoage, MaxSpeed, RegDate };
            }
            return _fd;
        }
        override public CasheType GetCashType() { return CasheType.NowCash; }
    } 
    #endregion CTableDeviceMileage - Пробег
}
