/*
 * UserDevice2 keeps one vehicle's recent track points from the database, newest first, and derives
 * map geometry, screen positions and trip statistics from them. UpdateTraks loads or extends the
 * list and passes each new point to UpdateBounds, which grows a geographic bounding box and drops
 * cached COM corner points when an edge moves. It also raises a flag so that the next
 * CalcDevCoords projects every point to device coordinates; a change of the visible map rect or
 * device size does the same. Selecting hit-tests those projected points. mPoint adds a cached map
 * point, device coordinates, visibility and a speed color to each Trak.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using GrymCore;
using NortaTro;

namespace GrymPluginsLantania
{
    public class UserDevice2 : UserDevice
    {
        // Координаты трека
        decimal maxLng = 0, minLng = 0, maxLat = 0, minLat = 0;
        /// <summary>
        /// Starts true so the first CalcDevCoords projects every point. UpdateTraks sets it again
        /// whenever points are added, which forces reprojection even when the view is unchanged.
        /// </summary>
        private bool _need_recalc = true;

        // Треки
        public Dataset.SortList<Trak> _traks = null;
        

        /// <summary>
        /// Corner points in map-local coordinates, built lazily by the getters below and released
        /// with FinalReleaseComObject by UpdateBounds when their edge moves.
        /// </summary>
        private IMapPoint _grymMin = null;
        private IMapPoint _grymMax = null;
        private IMapPoint _labelAnchor = null;
        /// <summary>
        /// Map scale at which _labelAnchor was built; a different scale invalidates the anchor.
        /// </summary>
        private int _labelAnchor_scale = 0;
        ILineSymbol _grymLineSymbol = null;

        /// <summary>
        /// Visible map rect and device size from the last projection; isNeedRecalc compares them
        /// for exact equality.
        /// </summary>
        double mapHeight, mapWidth, mapMaxX, mapMaxY, mapMinX, mapMinY;
        /// <summary>
        /// Index into traks of the point picked by Selecting, or -1 when none is picked.
        /// </summary>
        int select = -1;
        string info;


        ///
        /// Извлечённые свойства
        /// 
        String _extSpeed = "";
        /// <summary>
        /// Set only as a side effect of the extProbeg getter, which must be read first.
        /// </summary>
        String _extMaxSpeed = "";
        String _extPower = "";
        String _extProbeg = "";
        String _extRashod = "";

        ///
        /// Конструктор
        /// 
        public UserDevice2()
            : base()
        {
            select = -1;
        }

        public IMapPoint grymMin
        {
            get 
            {
                // Null until the first point sets the bounds (maxLng is zero before), so the tracks
                // layer skips the vehicle instead of keeping a corner made at 0,0.
                if (_grymMin == null && maxLng != 0)
                {
                    IMapPoint mpGeo = LantaniaPlugin.pHeadHandler.pFactory.CreateMapPoint((double)minLng,(double)minLat);
                    _grymMin = LantaniaPlugin.pHeadHandler.pMapCoordinateTransformationGeo.GeoToLocal(mpGeo);
                }
                return _grymMin;
            }
        }

        /// <summary>
        /// Built the same lazy way as grymMin, from maxLng/maxLat.
        /// </summary>
        public IMapPoint grymMax
        {
            get
            {
                if (_grymMax == null && maxLng != 0)
                {
                    IMapPoint mpGeo = LantaniaPlugin.pHeadHandler.pFactory.CreateMapPoint((double)maxLng, (double)maxLat);
                    _grymMax = LantaniaPlugin.pHeadHandler.pMapCoordinateTransformationGeo.GeoToLocal(mpGeo);
                }
                return _grymMax;
            }
        }

        /// <summary>
        /// Has two modes: a full load when the list is empty, otherwise a fetch of only the points
        /// newer than the current newest one.
        /// </summary>
        public void UpdateTraks()
        {
            // Читаем треки из базы (если они там есть)
            int IntervalSec = GrymPluginsLantania.Properties.Settings.Default.IntervalMinute;

            // Despite its name, IntervalSec holds the IntervalMinute setting and is passed to
            // AddMinutes. With 30, the query keeps points whose Dat1 is later than UtcNow minus 30
            // minutes.
            var dev = new { id = base.DeviceId };
            if (_traks == null || _traks.Count == 0)
            {
                // Выборка за последний интервал (в минутах из настроек)
                var dt = new { DateEnd = DateTime.UtcNow.AddMinutes(-IntervalSec) };
                _traks = ((CDatabaseLantania)this._table.parentDataBase).Trak.GetObjectListByExpr(obj => obj.DeviceId == dev.id && obj.Dat1 > dt.DateEnd,
                    "Dat1 desc", "index(DevDat1),nolock", 0);
                // If nothing falls in the interval, the vehicle's single last known point is used,
                // so it can still be shown.
                if (_traks.Count == 0) // нет за указанные минуты - берем последний из таблицы Device
                {
                    Trak last = base.Device.GetLastPoint();
                    if (last != null)
                        _traks.Add(last);
                }
                foreach (Trak t in _traks)
                {
                    UpdateBounds(t);
                }
                _need_recalc = true;
                return;
            }

            if (_traks.Count > 0)
            {
                // Only rows strictly newer than _traks[0].Dat1 are fetched, which relies on index
                // 0 being the newest point.
                var dt = new { DateEnd = _traks[0].Dat1};
                // Только после _traks[0].Dat1
                Dataset.SortList<Trak> tl = ((CDatabaseLantania)this._table.parentDataBase).Trak.GetObjectListByExpr(obj => obj.DeviceId == dev.id && obj.Dat1 > dt.DateEnd,
                    "Dat1 desc", "index(DevDat1),nolock", 0);
                                   // With no new rows, _need_recalc stays as it was, so the view
                                   // is not reprojected for nothing.
                                   if (tl.Count == 0) return;
                // The list and the bounds are changed under lock(this).
                lock (this)
                {
                    foreach (Trak t in tl)
                    {
                        UpdateBounds(t);
                        _traks.AddOrder(t);
                    }
                }
                _need_recalc = true;
            }
           
        }

        /// <summary>
        /// Grows the bounding box by one point. Example: with the box at lng 30..31, a point at lng
        /// 32 sets maxLng to 32 and releases _grymMax, so the next grymMax read rebuilds it.
        /// </summary>
        void UpdateBounds(Trak t)
        {
            // The first point seeds all four edges. Nothing cached needs releasing, because the
            // corner getters return null while maxLng is 0.
            if (maxLng == 0)
            {
                maxLng = t.lng;
                minLng = t.lng;
                maxLat = t.lat;
                minLat = t.lat;
                return;
            }
            else
            {
                Boolean min_is_reset = false;
                Boolean max_is_reset = false;
                // Per axis, a point can move at most one edge. A value above the max cannot also
                // be below the min.
                if (maxLng < t.lng)
                {
                    maxLng = t.lng;
                    max_is_reset = true;
                }
                else
                {
                    if (minLng > t.lng)
                    {
                        minLng = t.lng;
                        min_is_reset = true;
                    }
                }
                if (maxLat < t.lat)
                {
                    maxLat = t.lat;
                    max_is_reset = true;
                }
                else
                {
                    if (minLat > t.lat)
                    {
                        minLat = t.lat;
                        min_is_reset = true;
                    }
                }
                if (min_is_reset && _grymMin != null)
                {
                    Marshal.FinalReleaseComObject(_grymMin);
                    _grymMin = null;
                }
                if (max_is_reset && _grymMax != null)
                {
                    Marshal.FinalReleaseComObject(_grymMax);
                    _grymMax = null;
                }
            }
        }

        /// Якорная точка - последняя точка трека
        public IMapPoint grymLastPoint
        {
            get
            {
                // Returns null when no points are held.
                mPoint gt = (mPoint) GetLastPoint();
                if (gt != null) return gt.grymPoint;
                return null;
            }
        }

        /// Якорная точка для подписи
        public IMapPoint grymLabelAnchor
        {
            // The anchor sits 15 device pixels above the newest point. Because that distance in
            // map units depends on scale, the cached anchor is rebuilt whenever Scale changes.
            get
            {
                // Последняя точка + 15 пикселей вверх
                IMapDevice pMap = (IMapDevice)LantaniaPlugin.pHeadHandler.pBaseView.Frame.Map;
                int scale = pMap.Scale;
                if (this._labelAnchor_scale != scale && this._labelAnchor != null) {
                    Marshal.FinalReleaseComObject(_labelAnchor);
                    this._labelAnchor = null;
                }
                if (this._labelAnchor == null) {
                    this._labelAnchor_scale = scale;
                    IMapPoint anchor_delta = grymLastPoint;
                    // Converts 15 device pixels to map units, cut to int. If 15 px equals 120 map
                    // units at this scale, the anchor is placed 120 above the last point.
                    int deltaY = (int)pMap.DeviceToMapMeasure(15);
                    this._labelAnchor = LantaniaPlugin.pHeadHandler.pFactory.CreateMapPoint(anchor_delta.X, anchor_delta.Y + deltaY);
                }
                return _labelAnchor;
            }
        }

        public ILineSymbol grymLineSymbol
        {
            get
            {
                // Built once and cached until grymClear releases it.
                if (_grymLineSymbol == null)
                {
                    // Reverses the byte pairs of TrackColor and puts TrackTransparency in front.
                    // With TrackTransparency "FF" and TrackColor "112233", this gives "FF332211",
                    // parsed as hex 0xFF332211.
                    String sColor = base.TrackTransparency + base.TrackColor.Substring(4, 2) + base.TrackColor.Substring(2, 2) + base.TrackColor.Substring(0, 2);
                    uint iColor = Convert.ToUInt32(sColor, 16);
                    _grymLineSymbol =
                        LantaniaPlugin.pHeadHandler.pFactory.CreateSimpleLineSymbol(SimpleLineStyle.SimpleLineStyleSolid, base.TrackThickness, iColor);
                }
                return _grymLineSymbol;
            }
        }

        /// <summary>
        /// Releases the label anchor and line symbol, so the next reads rebuild them from current
        /// settings. The corner and per-point caches are not touched.
        /// </summary>
        public void grymClear()
        {
            if (_labelAnchor != null) Marshal.FinalReleaseComObject(_labelAnchor);
            if (_grymLineSymbol != null) Marshal.FinalReleaseComObject(_grymLineSymbol);
            _labelAnchor = null;
            _grymLineSymbol = null;
        }

        public String extProbeg 
        {
            get
            {

                // All five values are cleared first, so with no tracks every ext property reads as
                // empty.
                _extSpeed = "";
                _extPower = "";
                _extMaxSpeed = "";
                _extProbeg = "";
                _extRashod = "";

                if (_traks != null && _traks.Count > 0)
                {
                    Trak last = _traks[0];
                    _extSpeed = last.Speed.ToString("N01");
                    _extPower = last.Voltage.ToString("N01");
                    // CalcStat returns [km, max speed, hours, average speed, consumption]. Only
                    // indices 0, 1 and 4 are used here.
                    double[] statistic = CalcStat(_traks, base.Device);
                    _extMaxSpeed = statistic[1].ToString("N02");
                    _extProbeg = statistic[0].ToString("N03");
                    _extRashod = statistic[4].ToString("N02");
                }
                return _extProbeg;
            }
        }

        public String extRashod {
            get
            {
                return _extRashod;
            }
        }
        
        public String extSpeed
        {
            get
            {
                return _extSpeed;
            }
        }

        public String extMaxSpeed
        {
            get
            {
                return _extMaxSpeed;
            }
        }

        public String extPower
        {
            get
            {
                return _extPower;
            }
        }

        public string extActualn
        {
            get
            {
                String buff = "";
                if (_traks != null && _traks.Count > 0)
                {
                    DateTime current = DateTime.Now;
                    // Dat1 is stored in UTC and is converted to local time before being subtracted
                    // from DateTime.Now.
                    DateTime last = TimeZoneInfo.ConvertTimeFromUtc(_traks[0].Dat1, TimeZoneInfo.Local);
                    // The age is written as "d.hh:mm:ss" (whole seconds, no sign), so splitting on
                    // '.' always yields the day count and the time, e.g. 1 day 2 h 3 m 4.5 s ->
                    // ["1","02:03:04"].
                    String[] days_time = (current - last).ToString(@"d\.hh\:mm\:ss").Split('.');
                    String buff_day = (days_time[0] != "0")? days_time[0] : "" ;
                    String[] bt = days_time[1].Split(':');
                    buff += ((buff_day == "")? "": (buff_day + " дней "));
                    // Zero hours or minutes are left out, but seconds always appear: an age of 0
                    // days 0 h 5 m 7 s gives "05м.07с.".
                    if (bt[0] != "00")
                        buff += bt[0] + "ч.";
                    if (bt[1] != "00")
                        buff += bt[1] + "м.";
                    buff += bt[2] + "с.";
                }
                return buff;
            }
        }


        /// Статистика

        protected double[] CalcStat(Dataset.SortList<Trak> trak_list, Device car)
        {
            // Needs a non-empty list, since trak_list[0] is read after the loop. Callers check
            // Count > 0. Distances are summed in meters and converted to km after the loop.
            double full_path    = 0;    // Полный пробег
            double full_znam    = 0;    // Пробег в нормированный период
            double max_speed    = 0;    // Максимальная скорость
            // Технологические переменные
            int i;
            double distan;
            double hours        = 0;    // Общее время
            double averageSpeed = 0;    // Средняя скорость
            double rashod       = 0;    // Расход
            //
            Trak old_trak       = null;
            // In a newest-first list, each pair measured is two neighbouring points in time. The
            // first iteration has no previous point, so it adds 0.
            foreach (Trak t in trak_list)
            {
                distan = distance(old_trak, t);
                full_path += distan;
                old_trak = t;
                if ((double)t.Speed > max_speed) max_speed = (double)t.Speed;
                if (car.UseNormaZ)
                {
                    DateTime d = t.Dat1;
                    i = d.Year;
                    // NormaKc/NormaZc are used as months and NormaKd/NormaZd as days, with the
                    // year of each point. Points dated strictly between KD and ZD are left out of
                    // full_znam; all others add their segment to it.
                    DateTime KD  = new DateTime(i, car.NormaKc, car.NormaKd);
                    DateTime ZD  = new DateTime(i, car.NormaZc, car.NormaZd);
                    if (!((t.Dat1 > KD) && (t.Dat1 < ZD))) full_znam += distan;
                }
            }
            // The list is sorted newest first.
            TimeSpan period = trak_list[0].Dat1 - trak_list[trak_list.Count - 1].Dat1;
            // Пробег в км
            full_path /= 1000;
            // Общее время
            hours = period.TotalHours;
            // Средняя скорость
            averageSpeed = (hours == 0) ? 0 : (double)full_path / hours;
            // Расход
            if (car.UseNormaZ)
                rashod = ((double)(full_path-full_znam) / 100 * (double)car.NormaKm + (double)full_znam / 100 * (double)car.NormaZm);
            else
                rashod = (double)full_path / 100 * (double)car.NormaKm;
            //
            return new double[] {full_path,max_speed,hours,averageSpeed,rashod};
        }


        /// Вычисление расстояния по большой окружности (Great Circle)
        /// 
        protected double deg2rad(double coo)
        {
            // Degrees to radians, for the trigonometry in distance.
            return coo * Math.PI / 180;
        }

        /// <summary>
        /// Great-circle distance in meters by the spherical law of cosines, on a 6378137 m radius.
        /// A segment counts 0 when there is no previous point or the later point has Motor false,
        /// so parked stretches add no mileage.
        /// </summary>
        protected double distance(Trak pfrom, Trak pto)
        {
            if (pfrom == null || (Boolean)pto.Motor == false) return 0;
            double lat1 = deg2rad((double)pfrom.lat);
            double lon1 = deg2rad((double)pfrom.lng);
            double lat2 = deg2rad((double)pto.lat);
            double lon2 = deg2rad((double)pto.lng);
            double R = 6378137; // m
            try
            {
                // For identical points, rounding can push Cos just above 1. Acos then returns NaN,
                // which is mapped to 0 below.
                double Cos = Math.Cos(lat1) * Math.Cos(lat2) * Math.Cos(lon2 - lon1) + Math.Sin(lat1) * Math.Sin(lat2);
                double distance = R * Math.Acos(Cos);
                return ((double.IsNaN(distance) ? 0 : distance));
            }
            catch
            {
                return 0;
            }
        }

        public Dataset.SortList<Trak> traks
        {
            get { return _traks; }
        }

        /// <summary>
        /// Projects every point to device coordinates, but only when isNeedRecalc reports a change.
        /// Each element is cast to mPoint.
        /// </summary>
        public void CalcDevCoords(IMapDevice pDevice)
        {
            if (isNeedRecalc(pDevice))
            {
                DateTime now1 = DateTime.Now;
                for (int i = 0; i < traks.Count; i++)
                {
                    mPoint to = (mPoint)traks[i];
                    to.CalcDevCoords(LantaniaPlugin.pHeadHandler.pFactory, pDevice);
                }
                TimeSpan now2time = DateTime.Now.Subtract(now1);
            }
        }


        /// Очистка параметров
        public void Clear()
        {
            
            // Zeroing the cached view makes the next isNeedRecalc see a mismatch against any real
            // view, so points are reprojected. The geographic bounds are kept.
            traks.Clear();
            mapMinX = 0;
            mapMaxX = 0;
            mapMinY = 0;
            mapMaxY = 0;
            mapHeight = 0;
            mapWidth = 0;
            select = -1;
        }

        /// Проверка необходимости перерасчета точек trak из координат карты в экранные
        private Boolean isNeedRecalc(IMapDevice pDevice)
        {
            // Mapd marks a change in device size, and Mapvissible a change in the visible map
            // rect.
            Boolean Mapd = true;
            Boolean Mapvissible = true;

            IMapRect pMapVissible  = LantaniaPlugin.pHeadHandler.pFrame.Map.GetMapVisibleRect();

            if (pDevice.DeviceRect.Height == mapHeight
                && pDevice.DeviceRect.Width == mapWidth)
                Mapd = false;

            if (pMapVissible.MinX == mapMinX
                && pMapVissible.MaxX == mapMaxX
                && pMapVissible.MinY == mapMinY
                && pMapVissible.MaxY == mapMaxY)
                Mapvissible = false;

            if (!Mapd && !Mapvissible && !_need_recalc)
            {
                // The visible-rect COM object is fully released on both return paths.
                do {} while (Marshal.ReleaseComObject(pMapVissible) > 0);
                return false;
            }
            
            // The new view is stored and the flag cleared only on the path that reports
            // recalculation, so the next call compares against this view.
            mapMinX = pMapVissible.MinX;
            mapMaxX = pMapVissible.MaxX;
            mapMinY = pMapVissible.MinY;
            mapMaxY = pMapVissible.MaxY;
            mapHeight = pDevice.DeviceRect.Height;
            mapWidth = pDevice.DeviceRect.Width;
            do {} while (Marshal.ReleaseComObject(pMapVissible) > 0);
            _need_recalc = false;
            return true;
        }

        /// Выбор точки трека для подпрыгивания
        public int Selecting(int x, int y)
        {
            // Picks the nearest visible point within 10 pixels. Stopped points within 10 px get
            // their distance halved: a moving point at 6 px loses to a stop at 8 px, which counts
            // as 4. Distances are cut to int, and strict < keeps the earlier (newer) index on
            // ties. Returns -1 if nothing is close enough.
            int i;
            double dist_memo = 10;
            int dist;
            select = -1;
            for (i=0; i<traks.Count; i++)
            {
                if (((mPoint)traks[i]).Visible)
                {
                    int dx = ((mPoint)traks[i]).DevX - x;
                    int dy = ((mPoint)traks[i]).DevY - y;
                    dist = (int)Math.Sqrt(dx*dx + dy*dy);
                    if (((mPoint)traks[i]).isStop && dist < 10) dist /= 2;
                    if (dist < dist_memo)
                    {
                        select = i;
                        dist_memo = dist;
                    }
                }
            }
            return select;
        }

        public int Count
        {
            get
              {
                return traks.Count;
              }
        }

        public String Info
        {
            get
            {
                return info;
            }
            set
            {
                info = value;
            }
        }
        /// <summary>
        /// Index from the last Selecting call, -1 after Clear or when nothing is selected.
        /// </summary>
        public int Select
        {
            get
            {
                return select;
            }
        }


        /// <summary>
        /// Newest point, or null when the list is null or empty.
        /// </summary>
        internal Trak GetLastPoint()
        {
            if (_traks != null && _traks.Count > 0)
            {
                return _traks[0];
            }
            return null;
        }

        

    }

    /// Тип mPoint - это Trak с ScreenX,ScreenY и Course
    internal class mPoint : Trak
    {
        private IMapPoint _grymPoint = null;
        /// <summary>
        /// Converts lng/lat to map-local coordinates on first access and caches the result.
        /// </summary>
        public IMapPoint grymPoint
        {
            get
            {
                if (_grymPoint == null)
                {
                    IMapPoint mpGeo = LantaniaPlugin.pHeadHandler.pFactory.CreateMapPoint((double)this.lng, (double)this.lat);
                    _grymPoint = LantaniaPlugin.pHeadHandler.pMapCoordinateTransformationGeo.GeoToLocal(mpGeo);
                }
                return _grymPoint;
            }
        }

        /// Этот метод вычисляет ScreenX,ScreenY
        public void CalcDevCoords(IGrymObjectFactory pFactory, IMapDevice pDevice)
        {
            // Marks the point visible when its device position lies within DeviceRect, edges
            // included. pFactory is not used here.
            IDevPoint device_point = pDevice.MapToDevice(grymPoint);
            dx = device_point.X;
            dy = device_point.Y;
            if (dx >= pDevice.DeviceRect.MinX && dx <= pDevice.DeviceRect.MaxX &&
                dy >= pDevice.DeviceRect.MinY && dy <= pDevice.DeviceRect.MaxY)
            {
                visible = true;
            }
            else
            {
                visible = false;
            }
            // The device point from MapToDevice is fully released before returning.
            do { } while (Marshal.ReleaseComObject(device_point) > 0);
        }

        private Color color;
        /// <summary>
        /// Maps speed to a gradient. Below 60 it goes from blue to green, from 60 to 90 red rises
        /// to yellow, from 90 to 120 green falls to red, and at 120 and above it is pure red. At
        /// speed 30 the color is (0,127,128).
        /// </summary>
        public void CalcPointColor()
        {
            Decimal t0 = new Decimal(0);
            Decimal t60 = new Decimal(60);
            Decimal t90 = new Decimal(90);
            Decimal t120 = new Decimal(120);
            if (Speed < t60)
            {
                color = Color.FromArgb(255, 0, MathGradient(t0, t60, Speed), 255 - MathGradient(t0, t60, Speed));
            }
            else if (Speed < t90)
            {
                color = Color.FromArgb(255, MathGradient(t60, t90, Speed), 255, 0);
            }
            else if (Speed < t120)
            {
                color = Color.FromArgb(255, 255, 255 - MathGradient(t90, t120, Speed), 0);
            }
            else
            {
                color = Color.FromArgb(255, 255, 0, 0);
            }
        }

        /// <summary>
        /// Linear position of v between v0 and v1, scaled to 0..255 and clamped. (30−0)/(60−0)·255
        /// = 127.5 is cut to 127.
        /// </summary>
        private int MathGradient(Decimal v0, Decimal v1, Decimal v)
        {
            Decimal k = (v - v0) / (v1 - v0);
            int res = (int)((k * 255));
            if (res < 0) res = 0;
            if (res > 255) res = 255;
            return res;
        }

        private double course = 0;
        public double Course
        {
            get { return course; }
            set { course = value; }
        }

        private float delta;
        public float Delta
        {
            get { return delta; }
            set { delta = value; }
        }

        private int dx = 0;
        /// <summary>
        /// Hides the base DevX with new, so only code reading through an mPoint reference, such as
        /// Selecting, sees the projected value.
        /// </summary>
        new public int DevX
        {
            get { return dx; }
            set { dx = value; }
        }

        private int dy = 0;
        new public int DevY
        {
            get { return dy; }
            set { dy = value; }
        }

        private DateTime fstime;
        public DateTime fsTime
        {
            get { return fstime; }
            set { fstime = value; }
        }

        /// <summary>
        /// A point counts as stopped when Motor is false. Selecting uses this to favour stops.
        /// </summary>
        public Boolean isStop
        {
            get { return Motor == false; }
        }

        public Color PColor
        {
            get
            {
                // Default Color is empty, so the gradient is worked out on first read. A color
                // assigned through the setter is kept as is.
                if (color.IsEmpty) CalcPointColor();
                return color;
            }
            set
            {
                color = value;
            }
        }

        private short ptype = 0;
        public short PointType
        {
            get { return ptype; }
            set { ptype = value; }
        }

        private DateTime ptime;
        public DateTime pTime
        {
            get { return ptime; }
            set { ptime = value; }
        }

        private DateTime sstime;
        public DateTime ssTime
        {
            get { return sstime; }
            set { sstime = value; } 
        }

        private Boolean visible = false;
        public Boolean Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// X is longitude and Y is latitude, in the decimal degrees of the base Trak.
        /// </summary>
        public decimal X
        {
            get { return lng; }
        }
        public decimal Y
        {
            get { return lat; }
        }

    }
}
