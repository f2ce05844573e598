/*
 * Shape cursor that feeds device tracks to the map as polylines, one shape per device. A cursor is
 * built or restarted either for a rectangle query, taking the given list as is, or for an id
 * lookup, narrowing the list to the device with that DeviceId. Next walks the list by index, sets
 * _currentCar and clears the cached text symbol. LineSymbol, ShapeInfo and the other per-shape
 * properties then describe the device set by the latest Next. Devices are cast to UserDevice2
 * throughout.
 */
using System;
using System.Linq;
using System.Text;
using Dataset;
using NortaTro;
using GrymCore;
using stdole;
using Color = System.Drawing.Color;

namespace GrymPluginsLantania
{
    class CTraksLayerCursor : IPluginShapeCursor
    {
        SortList<UserDevice> _carList;
        int _icurrentCar = 0;
        UserDevice _currentCar;
        IMapRect pRect;
        ITextSymbol _ITextSymbol;

       
        /// <summary>
        /// Single-object lookup: _currentCar is the device with this id, or null when none matches,
        /// and Next yields only that device.
        /// </summary>
        public CTraksLayerCursor(int nOID,SortList<UserDevice> tl)
        {
            _carList = tl.Where(c => c.DeviceId == nOID);
            _currentCar = tl.FirstOrDefault(c => c.DeviceId==nOID);
        }

        public CTraksLayerCursor(IMapRect pRect, SortList<UserDevice> tl)
        {
            _carList = tl;
            this.pRect = pRect;
        }

        /// <summary>
        /// Resets the index and the current device so that the same cursor can serve a new
        /// rectangle query.
        /// </summary>
        public void Restart(IMapRect pRect, SortList<UserDevice> tl)
        {
            _icurrentCar = 0;
            _currentCar = null;
            _carList = tl;
            this.pRect = pRect;
        }

        public void Restart(int nOID, SortList<UserDevice> tl)
        {
            _icurrentCar = 0;
            _carList = tl.Where(c => c.DeviceId == nOID);
            _currentCar = tl.FirstOrDefault(c => c.DeviceId == nOID);
        }

        public IFillSymbol FillSymbol
        {
            get
            {
                // A new line and fill symbol pair is created on every read; the null fill style
                // leaves the interior empty, with a red outline of width 1.0.
                ILineSymbol lineSymbol = LantaniaPlugin.pHeadHandler.pFactory.CreateSimpleLineSymbol(SimpleLineStyle.SimpleLineStyleSolid, 1.0, (uint)System.Drawing.ColorTranslator.ToOle(Color.Red));
                IFillSymbol fillSymbol1 = LantaniaPlugin.pHeadHandler.pFactory.CreateSimpleFillSymbol(SimpleFillStyle.SimpleFillStyleNull, (uint)System.Drawing.ColorTranslator.ToOle(Color.Red), (uint)System.Drawing.ColorTranslator.ToOle(Color.Red), lineSymbol);
                
                return fillSymbol1;
            }
       }

        public string Label
        {
            get 
            {
                   return "";
            }
        }

        public IMapPoint LabelAnchor
        {
            get { throw new NotImplementedException(); }
        }

        public ILineSymbol LineSymbol
        {
            get
            {
                // The line style is taken from the current device, so each track can be drawn
                // differently.
                return ((UserDevice2)_currentCar).grymLineSymbol;

            }
        }

        public IMarkerSymbol MarkerSymbol
        {
            get
            {
                
                return default(IMarkerSymbol);
            }
        }

        public bool Next(IShapeFill pShape)
        {
            
            // Returns false when there is no list or once the index has passed the last device;
            // otherwise it advances one device per call. Example: with three devices, the calls
            // return true, true, true, then false.
            if (_carList == null)
                return false;
           
            if (_carList.Count <= _icurrentCar)
                return false;

            _currentCar = _carList[_icurrentCar++];
            _ITextSymbol = null;

                pShape.SetOID(_currentCar.DeviceId);

                // Each shape gets one line component, then one vertex per track point in stored
                // order; a device with no tracks still yields a shape with an empty line.
                pShape.AddComponent(ComponentDimension.ComponentDimensionLine, default(object));
                IMapPoint currentPoint;
                var traks = ((UserDevice2)_currentCar).traks;
               if(traks!=null)
                foreach (Trak t in traks)
                {
                    currentPoint = ((mPoint)t).grymPoint;

                    pShape.AddPoint(currentPoint.X, currentPoint.Y);
                }


                return true;

          
        }

        public string ShapeInfo
        {
            get
            {
                // Without a last point, the values default to zero speed, motor off and the
                // current local time, so the age shows as about zero seconds.
                Trak lastPoint = (_currentCar as UserDevice2)?.GetLastPoint();
                decimal spd = 0;
                bool motor = false;
                DateTime time = DateTime.Now;
                decimal lat = 0;
                decimal lng = 0;

                if (lastPoint != null)
                {
                    spd = lastPoint.Speed;
                    motor = lastPoint.Motor;
                    time = TimeZoneInfo.ConvertTimeFromUtc(lastPoint.Dat1, TimeZoneInfo.Local);
                    lat = lastPoint.lat;
                    lng = lastPoint.lng;
                }

                if (_currentCar == null)
                    return "";

                StringBuilder sb = new StringBuilder();

                sb.AppendLine("<style type=\"text/css\">");
                sb.AppendLine("span{font-family: Arial;font-size: xx-small;font-weight: bold;color: #0000FF;}");
                sb.AppendLine("div{font-family: Arial;font-size: xx-small;}");
                sb.AppendLine("</style>");

                sb.Append("<div>");
                sb.Append("<span>");
                // HTML popup text: the device comment, then a plate or IMEI line when GosNum is
                // set, then speed, ignition, time, age and coordinates.
                sb.AppendLine(_currentCar.Device.Comment);
                sb.Append("</span>");

                sb.Append("<br/>");
                if (_currentCar.Device.GosNum != null)
                {
                    sb.Append("<span>");



                        sb.Append(_currentCar.IsCar ? "Госномер: " : "IMEI: ");


                    sb.Append("</span>");
                    sb.AppendLine(_currentCar.Device.GosNum);
                    sb.Append("<br/>");
                }
                    sb.AppendLine("<span>Скорость: </span>"+ spd + " км/ч");
                    sb.Append("<br/>");
                    sb.AppendLine("<span>Зажигание: </span>"+(motor ? "Включено" : "Выключено"));
                    sb.Append("<br/>");
                
                    var curTime = DateTime.Now;

                    sb.Append("<span>Время: </span>");
                    // TotalDays is fractional: a point 5 minutes old gives about 0.0035, which is
                    // above zero, so its date is shown as well.
                    if ((curTime-time).TotalDays > 0)
                    {
                        sb.Append( time.ToShortDateString());
                        sb.Append(" ");
                    }
                    sb.Append(time.ToShortTimeString());
                    sb.AppendLine("<br/>");

                    // The age is written as "d.hh:mm:ss" (whole seconds, no sign), so splitting on
                    // '.' always gives the day count and then hh:mm:ss. Example: 2 days 3 h 4 m
                    // 5.1 s shows "2 дней 03ч.04м.05с.".
                    var ss = (curTime - time).ToString(@"d\.hh\:mm\:ss").Split('.');
                    // Zero days are left out, and hours and minutes appear only when non-zero,
                    // while seconds always appear. Example: 0 days 0 h 4 m 5 s gives "04м.05с.".
                    var days = ss[0] != "0" ? ss[0]:"";
                    var hms = ss[1].Split(':');
                    sb.Append("<span>Актуальность: </span>");
                    sb.Append(days=="" ? "" : days+" дней ");
                    if(hms[0]!="00")
                        sb.Append(  hms[0] + "ч.");
                    if (hms[1] != "00")
                        sb.Append(  hms[1] + "м.");
                    sb.Append($"{hms[2]  }с.");
                    sb.Append("<br/>");

                    sb.AppendLine("<span>Координаты: </span>" + lat+ "," +lng);

                sb.Append("</div>");

                return sb.ToString();
            }
        }

        public ITextSymbol TextSymbol
        {
            get {
                // Built once after each advance, using an 8-point bold Arial font and green
                // colour.
                if (_ITextSymbol == null)
                {
                    IFont font = new StdFontClass();
                    font.Name = "Arial";
                    font.Size = 8M;
                    font.Bold = true;
                    _ITextSymbol = LantaniaPlugin.pHeadHandler.pFactory.CreateTextSymbol(font, (uint)Color.Green.ToArgb());
                }
                
                return _ITextSymbol;
            }
        }

    }
}
