using System;
using System.Linq;
using System.Runtime.InteropServices;
using GrymCore; //базовый подключается всегда
using System.Drawing;
using Dataset;
using NortaTro;

namespace GrymPluginsLantania
{
    /// <summary>
    /// Draws, in GDI+, a red polyline through the track points of each visible device.
    /// </summary>
    class mGraphTrackLayer : IGraphicCustom
    {
        #region Объявления переменных

        private SolidBrush m_brushblack;
        private SolidBrush m_brushstr;
        private Pen m_penblack;
        private int m_Select = -1;
        private string m_Tag;
        private SolidBrush m_wbrush;
        private Pen m_wpen;
        private int m_X;
        private int m_Y;

        #endregion

        /// <summary>
        /// Открытый коонструктор, принимает список устройств пользователя
        /// </summary>
        /// <param name="list">Список устройств, треки которых рисуются</param>
        public mGraphTrackLayer(SortList<UserDevice> list)
        {
            _pUserDeviceList = list;
            m_Tag = "GrymPlugin.MyWindow.GraphTrackLayer";
            m_brushblack = new SolidBrush(Color.Black);
            m_brushstr = new SolidBrush(Color.Black);
            m_penblack = new Pen(Color.Black, (float)2);
            m_wbrush = new SolidBrush(Color.FromArgb(180, 225, 243, 229));
            m_wpen = new Pen(Color.FromArgb(225, 107, 156, 118), 5);
            m_Select = -1;
        }

        /// <summary>
        /// Метод рисующий слой, пользоваться только графикой GDI+
        /// выходим с помощью конвертации в графику и контроля прав управляемого кода
        /// </summary>
        /// <param name="pDevice">Устройство отрисовки</param>
        public void Draw(IMapDevice pDevice)
        {
            //Конвертируем устройство графики в графику GDI+
            IntPtr dc = (IntPtr)pDevice.SafeDC;
            // The Graphics wraps the map device's DC, so drawing goes straight onto the map
            // surface in pixel units.
            using Graphics vg = Graphics.FromHdc(dc);
            vg.PageUnit = GraphicsUnit.Pixel;

            // Нарисовать трек каждого видимого устройства, у которого есть точки
            foreach (UserDevice2 ud in _pUserDeviceList.Where(ud001 => ud001.Visible && ((UserDevice2)ud001).GetLastPoint() != null))
            {
                DrawTrack(pDevice, vg, ud);
            }
        }

        private void DrawTrack(IMapDevice pDevice, Graphics pGraphics, UserDevice2 _pUserDeviceList)
        {
            using Pen penr = new Pen(Color.FromArgb(255, 200, 0, 0),3);
            using SolidBrush tmps = new SolidBrush(Color.FromArgb(255, 200, 0, 0));
            using SolidBrush tmpblue = new SolidBrush(Color.Blue);
            using SolidBrush tmpw = new SolidBrush(Color.Red);
            using SolidBrush tmpy = new SolidBrush(Color.Yellow);

            //Вспомагательная структура сводный прямоугольник, начиная с ScreenCoord (пиксели)
            IMapRect regRect = LantaniaPlugin.pHeadHandler.pMap.GetMapVisibleRect();
            
            // Пересчитывание координат треков относительно курсора
            _pUserDeviceList.CalcDevCoords(pDevice);
            // Reads the first point before the loop; Draw passes only devices with a track point.
            mPoint troop = (mPoint)_pUserDeviceList.traks[0];

            // The loop bound is _pUserDeviceList.Count, the count taken from the device object
            // passed in.
            for (int i = 1; i < _pUserDeviceList.Count; i++)
            {
                mPoint trop = (mPoint)_pUserDeviceList.traks[i];
                // A segment is drawn only when its starting point is visible. A hidden point
                // breaks the line.
                if (troop.Visible)
                {
                    // Consecutive points that fall on the same pixel are skipped, so no
                    // zero-length lines are drawn.
                    if (troop.DevX != trop.DevX || troop.DevY != trop.DevY)
                    {                        
                    penr.Brush = tmpw;
                    pGraphics.DrawLine(penr, troop.DevX, troop.DevY,
                                            trop.DevX, trop.DevY);
                    }
                }
                troop = trop;
            }
            while (Marshal.ReleaseComObject(regRect) > 0) ;
        }
        /// <summary>
        /// Метод возврата  IDevRect (пиксельных координат нашей точки)
        /// </summary>
        /// <param name="ppDevExt">Устройство вывода</param>
        /// <returns>IDevRect пиксельные координаты нашей точки</returns>
        public IDevRect GetBoundRect(IMapDevice ppDevExt)
        {
            return null;
        }

        public bool IsMapPointInside(IMapPoint pPos)
        {
            return false;
        }

        /// <summary>
        /// Событие удаления с карты
        /// </summary>
        public void OnRemove()
        {

        }

        /// <summary>
        /// Метод печати
        /// </summary>
        /// <param name="pDevice">Устройство вывода</param>
        public void Print(IMapDevice pDevice)
        {
        }

        /// <summary>
        /// Метод обработки фильтруемых сообщений, здесь фильтруются только события мыши
        /// </summary>
        /// <param name="message">Сообщение WinSDK</param>
        /// <param name="wParam">WPARAM-Параметр WinSDK</param>
        /// <param name="lParam">LPARAM-Параметр WinSDK</param>
        /// <returns>Обработан-да, нет</returns>
        public bool ProcessMessage(int message, int wParam, int lParam)
        {
            if (message == myConst.WM_LBUTTONUP)
            {
                // lParam holds the pixel position, with y in the high word and x in the low word,
                // each signed. For 0x00C80064, x is 100 and y is 200.
                int y = lParam >> 16;
                int x = (short)lParam;
                m_X = x;
                m_Y = y;
                // SelectTracker always returns -1, so the click is passed on (false) but the map
                // is still redrawn.
                int res = SelectTracker();
                if (res != -1)
                {
                    LantaniaPlugin.pHeadHandler.pMap.Invalidate(false);
                    return true;
                }
                else
                {
                    LantaniaPlugin.pHeadHandler.pMap.Invalidate(false);
                    return false;
                }
            }
            else if (message == myConst.WM_MOUSEMOVE)
            {
                // Mouse move only records the position and never consumes the message.
                int y = lParam >> 16;
                int x = (short)lParam;
                m_X = x;
                m_Y = y;
                return false;
            }
            else if (message == myConst.WM_LBUTTONDOWN)
            {
                int y = lParam >> 16;
                int x = (short)lParam;
                m_X = x;
                m_Y = y;
                int res = SelectTracker();
                if (res != -1)
                {
                    LantaniaPlugin.pHeadHandler.pMap.Invalidate(false);
                    return true;
                }
                else
                {
                    LantaniaPlugin.pHeadHandler.pMap.Invalidate(false);
                    return false;
                }

            }
            else if (message == myConst.WM_LBUTTONDBLCLK)
            {
                return false;
            }
            else if (message == myConst.WM_RBUTTONDBLCLK)
            {
                return false;
            }
            return false;
        }

        private int SelectTracker()
        {
            return -1;
        }

        public string Tag
        {
            get
            {
                return m_Tag;
            }
            set
            {
                m_Tag = value;
            }
        }

        #region Объявления библиотечных функций

        [DllImport("user32.dll")]
        private static extern int MessageBox(int HWnd, string Text, string Caption, int Type);

        #endregion

        SortList<UserDevice> _pUserDeviceList;
        public Dataset.SortList<NortaTro.UserDevice> pUserDevice
        {
            get { return _pUserDeviceList; }
            set { _pUserDeviceList = value; }
        }
    }
}
