/*
 * Walks a list of vehicles for the Grym map and produces one shape per call to Next. Each step
 * takes the next UserDevice, tags the shape with its device id and adds a single point at the
 * device's last map position. Next moves _currentCar, and MarkerSymbol, ShapeInfo and TextSymbol
 * read or reset state tied to that car, so they describe whatever Next produced last. A cursor is
 * built either for a map rectangle or for one device id, and Restart rewinds it to index 0 for
 * reuse. CursorComplete applies the same end test as Next.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;

using Dataset;

using GrymCore;
using NortaTro;

namespace GrymPluginsLantania
{
    class CCarsLayerCursor : IPluginShapeCursor
    {
        #region Initialization

        /// <summary>
        /// Создание экземпляра курсора для поиска машин в заданном регионе
        /// </summary>
        /// <param name="pRect">Регион поиска</param>
        /// <param name="tl">Таблица с машинами</param>
        public CCarsLayerCursor(RectangleD pRect, SortList<UserDevice> tl)
        {
            // The index keeps its default of 0, so Next begins with the first vehicle in tl.
            _carList = tl;
            this.pRect = pRect;
        } // public CCarsLayerCursor(RectangleD pRect, SortList<UserDevice> tl) 

        public void Restart(RectangleD pRect, SortList<UserDevice> tl)
        {
            // Rewinds the walk and drops the current car, so MarkerSymbol needs a Next call before
            // it can be read again.
            _icurrentCar = 0;
            _currentCar = null;
            _carList = tl;
            this.pRect = pRect;
        } // public void Restart(RectangleD pRect, SortList<UserDevice> tl)

        /// <summary>
        /// Создание экземпляра курсора для поиска машин по заданному ид
        /// </summary>
        /// <param name="nOID">Ид объекта искомой машины</param>
        /// <param name="tl">Таблица с машинами</param>
        public CCarsLayerCursor(int nOID, SortList<UserDevice> tl)
        {
            // Next yields only that vehicle, and only once it has a last point.
            _carList = tl.Where(c => c.DeviceId == nOID && ((UserDevice2)c).GetLastPoint() != null);
            // Picks the device even if it has no last point yet, so MarkerSymbol and ShapeInfo can
            // be read before Next. With no matching id, it stays null.
            _currentCar = tl.FirstOrDefault(c => c.DeviceId == nOID);
        } // public CCarsLayerCursor(int nOID, SortList<UserDevice> tl)

        public void Restart(int nOID, SortList<UserDevice> tl)
        {
            _icurrentCar = 0;
            _carList = tl.Where(c => c.DeviceId == nOID && ((UserDevice2)c).GetLastPoint() != null);
            // Unlike the rectangle Restart, this sets the current car right away, as the id
            // constructor does.
            _currentCar = tl.FirstOrDefault(c => c.DeviceId == nOID);
        } // public void Restart(int nOID, SortList<UserDevice> tl)

        #endregion

        #region IPluginShapeCursor Members

        public IFillSymbol FillSymbol
        {
            get 
            {
                // Builds new symbols on every read: a solid red outline of width 1, used as the
                // border of a solid red fill.
                ILineSymbol pLineSymbol = LantaniaPlugin.pHeadHandler.pFactory.CreateSimpleLineSymbol(
                    SimpleLineStyle.SimpleLineStyleSolid,
                    1,
                    (uint)ColorTranslator.ToOle(Color.Red));

                IFillSymbol pFillSmbol = LantaniaPlugin.pHeadHandler.pFactory.CreateSimpleFillSymbol(
                    SimpleFillStyle.SimpleFillStyleSolid,
                    (uint)ColorTranslator.ToOle(Color.Red),
                    (uint)ColorTranslator.ToOle(Color.Red),
                    pLineSymbol);

                return pFillSmbol;
            } // get 
        } // public IFillSymbol FillSymbol

        public string Label
        {
            get { return null; }
        }

        public IMapPoint LabelAnchor
        {
            get { return null; }
        }

        public ILineSymbol LineSymbol
        {
            get 
            {
                // Creates a fresh solid red line of width 1 on each read, matching the outline
                // that FillSymbol uses.
                ILineSymbol pLineSymbol = LantaniaPlugin.pHeadHandler.pFactory.CreateSimpleLineSymbol(
                    SimpleLineStyle.SimpleLineStyleSolid,
                    1,
                    (uint)ColorTranslator.ToOle(Color.Red));
                return pLineSymbol;
            } // get
        } // public ILineSymbol LineSymbol

        public IMarkerSymbol MarkerSymbol
        {
            get
            {
                // Needs a current car whose CarImage is a CarImage2; otherwise the as cast gives
                // null and this throws NullReferenceException. CarImage2 builds the symbol lazily.
                return (_currentCar.CarImage as CarImage2).grymImage;
            } // get
        } // public IMarkerSymbol MarkerSymbol

        public bool Next(IShapeFill pShape)
        {

            // With no list there is nothing to draw; the same check makes CursorComplete report
            // true.
            if (_carList == null) return false;
            if (_carList.Count <= _icurrentCar) return false;
            
            // The post-increment reads the car at the current index and then advances. After the
            // last car, the index equals Count, so both Next and CursorComplete stop.
            _currentCar = _carList[_icurrentCar++];

            // Clears the cached text symbol, so the next TextSymbol read builds a new one for this
            // shape.
            _ITextSymbol = null;
            pShape.SetOID(_currentCar.DeviceId);

            UserDevice2 ud = (UserDevice2)_currentCar;
            // grymLastPoint is read without a null check, so every device in the list needs one.
            IMapPoint mp = ud.grymLastPoint;

            // Opens a point component with no extra data, then adds its single coordinate.
            pShape.AddComponent(ComponentDimension.ComponentDimensionPoint, null);
            pShape.AddPoint(mp.X, mp.Y);            

            return true;
        } // public  bool Next(IShapeFill pShape)

        public bool CursorComplete()
        {
            if (_carList == null) return true;
            if (_carList.Count <= _icurrentCar) return true;
            return false;
        } // public bool CursorComplete()

        public string ShapeInfo
        {
            get
            {               
                // Before there is a current car, the info text is empty.
                if (_currentCar == null) return "";

                // приводим класс к UserDevice2
                Trak TrCarCur = (_currentCar as UserDevice2).GetLastPoint();

                // These defaults apply when the car has no last point: speed 0, ignition off, time
                // now and coordinates 0,0. The age below then comes out at about 0 seconds.
                decimal SpeedCarCur = 0;
                bool MotorCarCur = false;
                DateTime UpdatedCarCur = DateTime.Now;
                decimal LatCurr = 0;
                decimal LngCurr = 0;
                
                if (TrCarCur != null)
                {
                    SpeedCarCur = TrCarCur.Speed;
                    MotorCarCur = TrCarCur.Motor;
                    // Dat1 is treated as UTC and shown in local time.
                    UpdatedCarCur = TimeZoneInfo.ConvertTimeFromUtc(TrCarCur.Dat1, TimeZoneInfo.Local);
                    LatCurr = TrCarCur.lat;
                    LngCurr = TrCarCur.lng;
                }

                StringBuilder sb = new StringBuilder();

                // Builds an HTML fragment: a style block that makes span labels bold blue Arial
                // and div text small Arial, then one div with a line per field.
                sb.AppendLine("<style type=\"text/css\">");
                sb.AppendLine("span{font-family: Arial;" +
                    "font-size: xx-small;" +
                    "font-weight: bold;" +
                    "color: #0000FF;}");

                sb.AppendLine("div{font-family: Arial;" +
                    "font-size: xx-small;}");
                sb.AppendLine("</style>");

                sb.Append("<div>");
                sb.Append("<span>");
                sb.AppendLine(_currentCar.Device.Comment);
                sb.Append("</span>");
                sb.Append("<br/>");

                if (_currentCar.Device.GosNum != null)
                {   // выводим Госномер или IMEI если госномера нет
                    sb.Append("<span>");
                    if (_currentCar.IsCar)
                    {
                        sb.Append(_currentCar.IsCar ? "Госномер: " : "IMEI: ");                        
                    }
                    sb.Append("</span>");
                    sb.AppendLine(_currentCar.Device.GosNum);
                    sb.Append("<br/>");
                }

                sb.AppendLine("<span>Скорость: </span>" + 
                    SpeedCarCur + " км/ч");
                sb.Append("<br/>");

                sb.AppendLine("<span>Зажигание: </span>" + 
                    ((MotorCarCur) ? "Включено" : "Выключено"));
                sb.Append("<br/>");

                DateTime now = DateTime.Now;
                // выводим дату только если она не сегодняшняя
                sb.Append("<span>Время: </span>");
                
                // A point from an earlier day shows both date and time; a point from today shows
                // only the time.
                if (UpdatedCarCur.Date != now.Date)
                {
                    sb.Append(UpdatedCarCur.ToShortDateString());
                    sb.Append(" ");
                }
                sb.Append(UpdatedCarCur.ToShortTimeString());
                sb.AppendLine("<br/>");

                // The age is written as "d.hh:mm:ss" (whole seconds, no sign), so splitting on the
                // dot always gives the day count and then the time; 1 day 2 h 3 m 4.5 s gives "1",
                // "02:03:04".
                string[] st = (now - UpdatedCarCur).ToString(@"d\.hh\:mm\:ss").Split('.');
                // A zero day count is dropped, so an age under one day shows no day part.
                string day = (st[0] != "0") ? st[0] : "";
                string[] st2 = st[1].Split(':');

                sb.Append("<span>Актуальность: </span>");
                sb.Append((day == "") ? "" : day + " дней ");
                // Zero hours and zero minutes are left out, but seconds always appear. For
                // example, 0.00:05:07 gives 05м.07с., and 1.02:00:09 gives the day count 1 with
                // its word, then 02ч. and 09с.
                if (st2[0] != "00") sb.Append(st2[0] + "ч."); // выводим только не равные 00
                if (st2[1] != "00") sb.Append(st2[1] + "м.");
                sb.Append(st2[2] + "с.");
                sb.Append("<br/>");

                // The raw lat and lng of the last point, joined with a comma.
                sb.AppendLine("<span>Координаты: </span>" + LatCurr + "," + LngCurr);

                sb.Append("</div>");

                return sb.ToString();
                
            } // get
        } // public string ShapeInfo


        /// <summary>
        /// Cached for the current shape: Next resets it and the TextSymbol getter fills it.
        /// </summary>
        private ITextSymbol _ITextSymbol;

        public ITextSymbol TextSymbol
        {
            get
            {
                if (_ITextSymbol == null)
                {
                    // Bold 8-point Arial in green. The symbol is made once and reused until Next
                    // clears it.
                    stdole.IFont tf = new stdole.StdFontClass();
                    tf.Name = "Arial";
                    tf.Size = 8;
                    tf.Bold = true;
                    _ITextSymbol = LantaniaPlugin.pHeadHandler.pFactory.CreateTextSymbol(
                         tf,
                         (uint)Color.Green.ToArgb());
                }
                return _ITextSymbol;
            } // get
        } // public ITextSymbol TextSymbol

        #endregion

        #region Private vars

        private SortList<UserDevice> _carList; // машины на удержании
        private int _icurrentCar; // индекс текущего объекта
        private UserDevice _currentCar; // текущий объект
        private RectangleD pRect; // область курсора

        #endregion

    }
}
