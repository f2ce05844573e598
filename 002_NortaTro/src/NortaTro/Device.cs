/*
 * Adds derived values to Device that come from other tables of the owning CDatabaseLantania rather
 * than from the Device row. RnicStatus, IsRnci, RnicId and IsBilling are loaded lazily and cached
 * per object, and RnicStatusSave writes the first three back as one RnicStatus row. Mileage,
 * motoage and registration date are queried from DeviceMileage on every read. GetFullDeviceName
 * builds the label the save log uses.
 */
namespace NortaTro {
    using System;
    using System.Linq.Expressions;
    using System.Xml.Serialization;

    using Dataset;

    public partial class Device
    {
        /// <summary>
        /// Asks for Trak rows of this device with Dat1 above a fixed lower bound, highest Dat1
        /// first, and returns the first row, or null when none match. The id is concatenated into
        /// the filter text.
        /// </summary>
        public Trak GetLastPoint()
        {
            CDatabaseLantania cdb = (CDatabaseLantania)_table.parentDataBase;
            SortList<Trak> rlt = (SortList<Trak>)cdb.ReadObjectList(new CQueryDesc(cdb.Trak, " Dat1 >'20140601' and DeviceId =" + id.ToString(), "Dat1 desc", 1));
            if (rlt.Count > 0)
            {
                return rlt[0];
            }
            return null;
        }

        public String IsTaxi()
        {
            if (!Taxi)
            {
                return "Нет";
            }
            else
            {
                return "Да";
            }
        }

        [XmlIgnore]
        public bool IsCar
        {
            get
            {
                // Reads DeviceType, so each call performs a GetById lookup before comparing
                // Allocation with "car".
                return (this.DeviceType.Allocation == "car");
            }

        }


        [XmlIgnore]
        public bool IsBattery
        {
            get
            {
                return this.TypeId == 17;
            }
        }

        /// <summary>
        /// Marks the lookup state: -1 means not yet queried.
        /// </summary>
        [XmlIgnore]
        int _rnic_status_record_exists = -1;
        [XmlIgnore]
        RnicStatus _rnic_status;
        [XmlIgnore]
        public RnicStatus RnicStatus
        {
            get
            {
                // Queries at most once per object; the id is copied to a local so the expression
                // compares against a captured int. A missing row is cached as 0, so later reads
                // return null without querying again.
                if (_rnic_status_record_exists == -1)
                {
                    int pid = this.id;
                    _rnic_status = ((CDatabaseLantania)_table.parentDataBase).RnicStatus.GetObjectByExpr(rs => rs.DeviceId == pid);
                    if (_rnic_status == null)
                    {
                        _rnic_status_record_exists = 0; //Не существует.                        
                    }
                    else
                    {
                        _rnic_status_record_exists = 1; //Существует.
                    }
                }
                return _rnic_status;
            }
        }

        [XmlIgnore]
        Nullable<bool> _isRnci = null;
        [XmlIgnore]
        public bool IsRnci
        {
            get
            {
                // The first read fills the cache from RtrStatus == 1, or false when there is no
                // status row. After that the cached value, or one set through the setter, is
                // returned; RnicStatusSave writes it to the RnicStatus row.
                if (!_isRnci.HasValue)
                {
                    if (this.RnicStatus != null)
                    {
                        _isRnci = this.RnicStatus.RtrStatus == 1;
                    }
                    else
                    {
                        _isRnci = false;
                    }
                }
                if (_isRnci.HasValue && _isRnci.Value == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                _isRnci = value;
            }
        }
        [XmlIgnore]
        String _rnicId = String.Empty;
        [XmlIgnore]
        bool _rnicId_HasValue = false;
        [XmlIgnore]
        public String RnicId
        {
            get
            {
                // Loaded once from RnicStatus; a missing row gives an empty string. A value assigned
                // before any read is kept.
                if (!_rnicId_HasValue)
                {
                    if (this.RnicStatus != null)
                    {
                        _rnicId = this.RnicStatus.RnicId;
                    }
                    else
                    {
                        _rnicId = String.Empty;
                    }
                    _rnicId_HasValue = true;
                }                
                return _rnicId;
            }
            set
            {
                _rnicId = value;
                _rnicId_HasValue = true;
            }
        }

        [XmlIgnore]
        public int UserId
        {
            get
            {
                // Owner is looked up twice per call; 0 stands for no owner or an OwnerId with no
                // matching user.
                if (this.Owner != null)
                {
                    return this.Owner.id;
                }

                return 0;
            }
        }

        [XmlIgnore]
        public String UserName
        {
            get
            {
                if (this.Owner != null)
                {
                    return this.Owner.username;
                }

                return "";
            }

        }

        [XmlIgnore]
        public String DeviceTypeName
        {
            get
            {
                if (this.DeviceType != null)
                {
                    return this.DeviceType.Name;
                }
                return "";
            }
        }
        [XmlIgnore]
        public String FullDeviceName
        {
            get
            {
                return GetFullDeviceName();
            }
        }

        /// <summary>
        /// Appends Comment, Marka and GosNum after Name, each with a leading space and only when
        /// not null or empty. Example: Name "A", Comment null, Marka "B", GosNum "C" gives "A B C".
        /// A null Name with only Marka "B" gives " B", since C# concatenation treats null as empty.
        /// </summary>
        public String GetFullDeviceName()
        {
            String s = Name;
            if (!String.IsNullOrEmpty(Comment))
            {
                s += " " + Comment;
            }

            if (!String.IsNullOrEmpty(Marka))
            {
                s += " " + Marka;
            }

            if (!String.IsNullOrEmpty(GosNum))
            {
                s += " " + GosNum;
            }



            return s;
        }

        /// <summary>
        /// Save2WLog passes this name to TableValueChangesLog as the record's label.
        /// </summary>
        public override String LogRecordName()
        {
            return GetFullDeviceName();
        }

        /// <summary>
        /// DataRegNull uses this as the threshold for an unset DataReg, and DateReg returns the
        /// same value when no DeviceMileage row exists.
        /// </summary>
        static DateTime NullDataReg = new DateTime(2012, 1, 1);
        static DateTime MaxDateReg = new DateTime(2012, 4, 12);

        [XmlIgnore]
        public String MonthNormaK
        {
            get
            {
                // NormaKc outside 0 to 12 throws IndexOutOfRangeException.
                return Mohtns[NormaKc];
            }
        }
        [XmlIgnore]
        public String MonthNormaZ
        {
            get
            {
                return Mohtns[NormaZc];
            }
        }

        [XmlIgnore]
        public int TotalMileage
        {
            get
            {
                // Not cached: each read queries DeviceMileage for this device and returns 0 when
                // there is no row.
                int val = 0;
                DeviceMileage dmm = null;
                int device_id = id;
                CDatabaseLantania cdb = (CDatabaseLantania)_table.parentDataBase;

                dmm = cdb.DeviceMileage.GetObjectByExpr(dm => dm.DeviceId == device_id);
                if (dmm != null)
                {
                    val = dmm.Mileage;
                }
                return val;

            }
        }

        [XmlIgnore]
        public int TotalMotoage
        {
            get
            {
                int val = 0;
                DeviceMileage dmm = null;
                int device_id = id;
                CDatabaseLantania cdb = (CDatabaseLantania)_table.parentDataBase;

                dmm = cdb.DeviceMileage.GetObjectByExpr(dm => dm.DeviceId == device_id);
                if (dmm != null)
                {
                    val = dmm.Motoage;
                }
                return val;

            }
        }

        /// <summary>
        /// Distinct from the stored DataReg: this value comes from DeviceMileage.RegDate.
        /// </summary>
        [XmlIgnore]
        public DateTime DateReg
        {
            get
            {
                int device_id = this.id;
                CDatabaseLantania cdb = (CDatabaseLantania)this._table.parentDataBase;
                DeviceMileage dmm = cdb.DeviceMileage.GetObjectByExpr(dm => dm.DeviceId == device_id);
                if (dmm != null)
                {
                    return dmm.RegDate;
                }
                return new DateTime(2012, 1, 1);


            }
        }

        public DateTime? DataRegNull
        {
            get
            {
                // Only values strictly after NullDataReg count; equal or earlier ones become null.
                if (DataReg > NullDataReg)
                {
                    return DataReg;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Creates or updates the device's RnicStatus row from the cached IsRnci and RnicId values.
        /// It does nothing when there is no row and neither value is set, and it returns true on
        /// both paths.
        /// </summary>
        public bool RnicStatusSave()
        {
            // Reading IsRnci and RnicId loads what an existing row holds, so a value that was not
            // changed is saved as it was.
            if (this.IsRnci || this.RnicId.Length > 0 || (this.RnicStatus != null))
            {
                // By now the RnicStatus getter has run, so its marker is no longer -1. Once the
                // new instance is stored in _rnic_status, every later read of RnicStatus returns
                // it.
                if (this.RnicStatus == null)
                {
                    _rnic_status = ((CDatabaseLantania)_table.parentDataBase).RnicStatus.NewInstance();
                    _rnic_status.DeviceId = id;
                    _rnic_status.LastTrackId = 0;
                }
                // IsRnci is read first in the condition above, so _isRnci always has a value here.
                if (_isRnci.HasValue && _isRnci.Value == true)
                {
                    this.RnicStatus.RtrStatus = 1;
                }
                else
                {
                    this.RnicStatus.RtrStatus = 0;
                }

                if (_rnicId_HasValue)
                {
                    this.RnicStatus.RnicId = _rnicId;
                }
                else
                {
                    this.RnicStatus.RnicId = String.Empty;
                }

                this.RnicStatus.Save2(); 


                return true;
            }
            else
            {
                return true;
            }
        }

        [XmlIgnore]
        Nullable<bool> _isBilling = null;
        [XmlIgnore]
        public bool IsBilling
        {
            get
            {
                // Cached after the first query: true when a BillUserProfit row for this device has
                // ProfitId 1 or 12. The setter overrides the cache, and ResetIsBilling clears it
                // so the next read queries again.
                if (!_isBilling.HasValue)
                {
                    int did = id;
                    CDatabaseLantania cdb = (CDatabaseLantania)this._table.parentDataBase;
                    BillUserProfit bup = cdb.BillUserProfit.GetObjectByExpr(b => b.DeviceId == did && (b.ProfitId == 1 || b.ProfitId == 12));
                    _isBilling = bup != null;
                }
                if (!_isBilling.HasValue)
                {
                    _isBilling = false;
                }
                return _isBilling.Value;

            }
            set
            {
                _isBilling = value;
            }
        }

        public void ResetIsBilling()
        {
            _isBilling = null; 
        }


    }
}
