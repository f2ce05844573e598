/*
 * Holds one day's summary for a device: the date, the last track id, Mileage, Motoage, maximum
 * speed and minimum and maximum voltage. It also derives a fuel figure from the device's norms.
 * FuelRate reads those norms from the Device resolved through the parent CDatabaseLantania, picks
 * one of two norms by date when the device uses seasonal norms, and caches the result in
 * _fuelRate. The constructor that takes a CTableDeviceMileageDay ties the object to the database
 * that Device needs.
 */
using System.Diagnostics.CodeAnalysis;

namespace NortaTro
{
    /// <summary>
    /// Суточный пробег. Сводный отчет.
    /// </summary>
    public class DeviceMileageDay : Dataset.BObject
    {
        private int _deviceId;
        private int _lastTrakId;
        /// <summary>
        /// Defaults to the current local date and time, not to midnight.
        /// </summary>
        private System.DateTime _dateDay = System.DateTime.Now;
        private int _mileage;
        private int _motoage;
        private decimal _maxSpeed;
        private decimal _minVoltage ;
        private decimal _maxVoltage;

        /// <summary>
        /// -1 means not computed yet; every stored result is clamped to 0 or more, so the marker is
        /// never mistaken for a real value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private decimal _fuelRate = -1;
        /// <summary>
        /// Вычисляемый расход топлива в л.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal FuelRate
        {
            get
            {
                // Computed once per instance; later changes to Mileage or DeviceId leave the
                // cached value as it is.
                if (this._fuelRate < 0)
                {
                    if (Device.UseNormaZ)
                    {
                        // Both dates use DateDay's year, so NormaKc/NormaKd and NormaZc/NormaZd
                        // must form a valid month and day, or the DateTime constructor throws.
                        var norma_z_up = new System.DateTime(this.DateDay.Year, Device.NormaKc, Device.NormaKd);
                        var norma_z_down = new System.DateTime(this.DateDay.Year, Device.NormaZc, Device.NormaZd);
                        // The comparisons are strict, so a DateDay equal to either boundary
                        // instant, or any pair whose first date falls after the second, uses the
                        // NormaZm factor. Example: a factor of 25 with Mileage 200000 gives 25 ×
                        // 200000 / 100000 = 50.
                        if (this.DateDay > norma_z_up && this.DateDay < norma_z_down)
                            this._fuelRate = (this.Device.NormaKm * this.Mileage) / 100000;
                        else
                            this._fuelRate = (this.Device.NormaZm * this.Mileage) / 100000;
                    }
                    else if (Device.NormaKm > 0)
                        this._fuelRate = (this.Device.NormaKm * this.Mileage) / 100000;
                    // When seasonal norms are off and NormaKm is not positive, the value is still
                    // -1 here; this line clamps that, and any negative product, to 0.
                    if (this._fuelRate < 0) this._fuelRate = 0;
                }
                return this._fuelRate;
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int DeviceId
        {
            get { return _deviceId; }
            set { this.SetProperty(ref _deviceId, value); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Device Device
        {
            get { return (_table.parentDataBase as CDatabaseLantania).Device.GetById(this._deviceId); }
            set { DeviceId = value == null ? 0 : value.id; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public System.DateTime DateDay
        {
            get { return _dateDay; }
            set { this.SetProperty(ref _dateDay, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int LastTrakId
        {
            get { return _lastTrakId; }
            set { this.SetProperty(ref _lastTrakId, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int Mileage
        {
            get { return _mileage; }
            set { this.SetProperty(ref _mileage, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int Motoage
        {
            get { return _motoage; }
            set { this.SetProperty(ref _motoage, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public decimal MaxSpeed
        {
            get { return _maxSpeed; }
            set { this.SetProperty(ref _maxSpeed, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public decimal MinVoltage
        {
            get { return _minVoltage; }
            set { this.SetProperty(ref _minVoltage, value); }
        }

        [System.Xml.Serialization.XmlAttribute]
        public decimal MaxVoltage
        {
            get { return _maxVoltage; }
            set { this.SetProperty(ref _maxVoltage, value); }
        }

        public DeviceMileageDay() { }
        public DeviceMileageDay(CTableDeviceMileageDay t) : base(t) { }
    }
}
