/*
 * Supplies a map plugin's on-screen pieces and a holder for the host interfaces they use.
 * ComboBoxBase and axWrapper each give the host one control, plus fixed placement, caption and tag
 * strings; ComboBoxBase gets its combo box from the host factory, and axWrapper creates its ribbon
 * element on first use. wState draws a rounded panel of status icons onto the map device and
 * widens it to show item labels while the mouse is over it. wState repaints through the map held
 * by its HeadHandler. HeadHandler collects the view, factory, frame, map and map sub-objects once
 * at construction, and Terminate releases them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using GrymCore;
using System.Runtime.InteropServices;





namespace GrymPluginsLantania
{
    /// <summary>
    /// Exposes a combo box made by the host factory. Every property except InternalControl returns
    /// a constant, and the event methods do nothing except OnSelChanged, which shows a message box.
    /// </summary>
    class ComboBoxBase : IContainerControl, IControlPlacement, IControlAppearance
    {
        /// <summary>
        /// Refers to the same host object as igc, cast to the combo box events interface, and is
        /// released separately in the finalizer.
        /// </summary>
        _IGrymControlComboBoxEvents_Event cb_events;
        IGrymControl igc;
        public ComboBoxBase()
        {
            // The control is created through the host factory reached via
            // LantaniaPlugin.pHeadHandler, so that handler must be set up before this constructor
            // runs.
            IGrymObjectFactory2 fact = (IGrymObjectFactory2)LantaniaPlugin.pHeadHandler.pBaseView.Factory;
            igc = fact.CreateGrymControl(GrymControlType.GRYM_CONTROL_COMBOBOX);
            cb_events = (_IGrymControlComboBoxEvents_Event)igc;
            // Releases the one reference the Factory getter gave; the wrapper is shared with
            // pHeadHandler.pFactory, which stays usable. Only igc and cb_events are kept.
            Marshal.ReleaseComObject(fact);
        }
        /// <summary>
        /// ReleaseComObject returns the remaining reference count, so each loop runs until that
        /// count is zero and the wrapper is fully detached. This runs on the finalizer thread, at a
        /// time the garbage collector picks.
        /// </summary>
        ~ComboBoxBase()
        {
            do { } while (Marshal.ReleaseComObject(cb_events) > 0);
            do { } while (Marshal.ReleaseComObject(igc) > 0);
        }
        /// <summary>
        /// Called with a zero window handle, so the box has no owner, and with type 0, which shows
        /// only an OK button.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int MessageBox(int HWnd, string Text, string Caption, int Type);

        public void OnCloseUp()
        {
        }

        public void OnDropDown()
        {
        }

        public void OnEditChanged()
        {
        }

        public void OnKeyDown(int nChar, IStatusFeedback pHandled)
        {
        }

        public void OnSelChanged()
        {
            // The message box is modal, so the thread that raised the selection change blocks
            // until the box is dismissed.
            MessageBox(0, "OnSelChanged()", "CarList", 0);
        }

        void Test()
        {
            MessageBox(0, "OnEditChanged() test", "AutoVision", 0);
        }

        #region IControlAppearance Members

        public string Caption
        {
            get
            {
                return "Список транспортных средтв";
            }
        }

        public string Description
        {
            get
            {
                return "my control description";
            }
        }

        public object Icon
        {
            get { return null; }
        }
        #endregion
        #region IContainerControl Members

        /// <summary>
        /// Returns the same control instance that the constructor created, on every read.
        /// </summary>
        public object InternalControl
        {

            get { return igc; }
        }
        #endregion
        #region IControlPlacement Members

        public string PlacementCode
        {
            get
            {
                return "3333Monitoring1.Tab1:2";
            }
        }

        public string Tag
        {
            get
            {
                return "Monitoring.Control1";
            }
        }
        #endregion
    }

    /// <summary>
    /// Does the same job as ComboBoxBase, except that the control is a ribbonElement created on the
    /// first read of InternalControl and reused after that.
    /// </summary>
    class axWrapper : IContainerControl, IControlPlacement, IControlAppearance
    {
        ribbonElement re;
        public axWrapper()
        {
        }
        #region IContainerControl Members

        public object InternalControl
        {
            get
            {
                if (re == null) { re = new ribbonElement(); }
                return re;
            }
        }
        #endregion
        #region IControlPlacement Members

        /// <summary>
        /// The placement is an XML fragment. Its equal min and max widths fix the control at 440
        /// units wide, and it is three rows high, at the given column and row ids.
        /// </summary>
        public string PlacementCode
        {
            get
            {
                return "<control_pos> " +
                        "<size min_width=\"440\" max_width=\"440\" height_in_rows=\"3\" />" +
                        "<position column_id=\"100MyColumn\" row_id=\"100MyRow\" order_in_row=\"1\" draw_external_caption=\"true\"/>" +
                        "</control_pos>";
            }
        }
        public string Caption
        {
            get { return null; }
        }

        public string Description
        {
            get { return "--Description--"; }
        }

        public object Icon
        {
            get { return null; }

        }

        public string Tag
        {
            get
            {
                return "axWrapper.ribbonElement";
            }
        }
        #endregion
    }

    /// <summary>
    /// Keeps two sets of geometry, s* for the short view and f* for the full view. Draw picks one
    /// according to m_FullWindow, and ProcessMessage flips that flag on hover and asks the map to
    /// repaint. SetCount, SetValue and SetText fill the item arrays that Draw reads.
    /// </summary>
    class wState : IGraphicCustom, IActiveElement
    {
        // globals
        HeadHandler m_beanHandler;
        /// <summary>
        /// sw is both the width of the short panel and the base of the row layout. The row pitch
        /// dh, the panel height and the icon centring are all computed from it.
        /// </summary>
        int sw;
        int sh;
        int sr;    // shape sazes
        int sx;
        int sy;        // shape positions origia
        int fw;
        int fh;
        int fr;    // full view sazes
        int fx;
        int fy;        // full view positions origin
        int dh;        // shift of the next status shape (vertical)
        int m_items;   // count of the items in the stack
        int m_itemtxtlimit;   // max positions lenth on fullview pic
        /// <summary>
        /// Each value is an index into a_bitmap, so valid values are 0 to 3. A fresh array holds
        /// zeros, so every item starts with the first bitmap.
        /// </summary>
        int[] a_item;  // status of the state stack array
        string[] a_itemtxt;   //  stack items test array                

        string m_Tag;    //interface prop                             
        bool m_FullWindow; //flag of the current view condition

        Bitmap[] a_bitmap;    // pic array
        Pen m_pen;          //Pen border              
        SolidBrush m_brush;   //Brush color part
        SolidBrush m_brushstr;  //Brush for text

        [DllImport("user32.dll")]
        static extern int MessageBox(int HWnd, string Text, string Caption, int Type);

        public wState(HeadHandler beanHandler)
        {
            m_beanHandler = beanHandler;

            m_Tag = "GrymPlugin.MyWindow.State";

            sx = 10;
            sy = 328;
            sw = 33;
            sh = 315;
            sr = 4;   // shape sazes

            fx = 10;
            fy = 328;
            fw = 100;
            fh = 315;
            fr = 4;   // full view sazes

            // With sw = 33, rows are 28 pixels apart.
            dh = sw - 5;

            m_FullWindow = false;
            // создадим необходимые объекты
            m_brush = new SolidBrush(Color.FromArgb(180, 225, 243, 229));
            m_brushstr = new SolidBrush(Color.Black);
            m_pen = new Pen(Color.FromArgb(225, 107, 156, 118), 1);
            // загрузим картинки
            System.Reflection.Assembly a = this.GetType().Assembly;

            // GetManifestResourceStream returns null when no embedded resource has that name. The
            // Bitmap constructors below then get a null stream.
            System.IO.Stream s_on = a.GetManifestResourceStream("Evdania.GrymPlugin.Resources.led_on.png");
            System.IO.Stream s_off = a.GetManifestResourceStream("Evdania.GrymPlugin.Resources.led_off.png");
            System.IO.Stream s_disabled = a.GetManifestResourceStream("Evdania.GrymPlugin.Resources.led_disabled.png");
            System.IO.Stream s_alarm = a.GetManifestResourceStream("Evdania.GrymPlugin.Resources.led_off.png");
            // setup default values
            m_items = 3; // default length of statea stack             

            // Both arrays have ten slots, but only the first m_items are read. SetCount keeps
            // m_items below 10.
            a_item = new int[10];  // lenth of statea stack (statusArr)
            a_itemtxt = new string[10];
            m_itemtxtlimit = 100;

            // fill our images array on our order
            a_bitmap = new Bitmap[] { new Bitmap(s_on),   // 0
                                      new Bitmap(s_off),  // 1 
                                      new Bitmap(s_disabled),   // 2
                                      new Bitmap(s_alarm) }; // 3
            // Only the first three slots get default labels. The remaining slots stay null until
            // SetText fills them.
            for (int i = 0; i < m_items; i++)
                a_itemtxt[i] = "Датчик" + (i + 1);

        }
        // our main graphic procedure
        public void Draw(IMapDevice pDevice)
        {
            // define s position and size of the window (text length as a parameter)

            int ax, ay, aw, ah, ar;
            // SafeDC is the device context that the map hands to this graphic, and GDI+ draws
            // straight into it. The Graphics is disposed when Draw returns.
            IntPtr handle = (IntPtr)pDevice.SafeDC;
            using System.Drawing.Graphics gr = Graphics.FromHdc(handle);
            gr.PageUnit = GraphicsUnit.Pixel;

            // начинаем рисовать прозрачный прямоугольник
            using Font m_font = new Font("Arial", 8);
            using StringFormat m_format = new StringFormat();
            m_format.Trimming = StringTrimming.Character; // если текст длинее - обрезаем посимвольно
            // maxLength becomes the widest measured label in pixels, capped at m_itemtxtlimit. A
            // widest label of 130 px is capped to 100, so the full view is 33 + 100 + 5 = 138 px
            // wide.
            float maxLength = 0;


            for (int i = 0; i < m_items; i++)
            {
                SizeF XY = gr.MeasureString(a_itemtxt[i], m_font);
                if (maxLength < XY.Width)
                {
                    maxLength = XY.Width;
                }
            }
            // чтобы дlины строк не было бесконечной
            if (maxLength >= m_itemtxtlimit)
            {
                maxLength = m_itemtxtlimit;
            }

            if (m_FullWindow)
            {
                ax = fx; ay = fy; aw = sw + (int)maxLength + 5; ah = fh; ar = fr;
            }
            else    // short view
            {
                ax = sx;
                ay = sy;
                aw = sw;
                ah = sh;
                ar = sr;
            }

            // The height is recomputed from the item count whichever view was chosen. For 3 items
            // it is (3 - 1) * 28 + 33 = 89.
            ah = (m_items - 1) * dh + sw;
            using System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.StartFigure();
            // Adds four quarter arcs of radius ar at the corners, joined by the straight edges,
            // going clockwise from the top-left. With ar = 4 each arc sits in an 8 by 8 box.
            path.AddArc(ax, ay, ar * 2, ar * 2, 180, 90);
            path.AddLine(ax + ar, ay, ax + aw - ar, ay);
            path.AddArc(ax + aw - ar * 2, ay, ar * 2, ar * 2, 270, 90);
            path.AddLine(ax + aw, ay + ar, ax + aw, ay + ah - ar);
            path.AddArc(ax + aw - ar * 2, ay + ah - ar * 2, ar * 2, ar * 2, 0, 90);
            path.AddLine(ax + aw - ar, ay + ah, ax + ar, ay + ah);
            path.AddArc(ax, ay + ah - ar * 2, ar * 2, ar * 2, 90, 90);
            path.CloseFigure();
            // The fill goes down first and the outline over it, so the more opaque border stays
            // visible on top of the translucent fill.
            gr.FillPath(m_brush, path);
            gr.DrawPath(m_pen, path);
           
            for (int i = 0; i < m_items; i++)
            {
                // Centres a 21 px icon in the sw-wide column at ax + 16 - 10 = ax + 6, with
                // integer division. Row i sits at ay + 6 + i * 28, so row 1 is at y = 362 when ay
                // = 328. a_item[i] must be 0 to 3 or the index fails.
                gr.DrawImage(a_bitmap[a_item[i]], ax + sw / 2 - 10, ay + sw / 2 - 10 + i * dh, 21, 21);

                if (m_FullWindow)
                {
                    // The label box starts just right of the icon column, 12 px below ay plus i
                    // rows (-4 + 16), and is maxLength wide and 12 high. Text wider than the box
                    // is cut off character by character.
                    RectangleF rf = new RectangleF(ax + sw, ay - 4 + +sw / 2 + i * dh, maxLength, 12);

                  gr.DrawString(a_itemtxt[i], m_font, m_brushstr,
                        rf, m_format);

                }
            }

        }

        public IDevRect GetBoundRect(IMapDevice ppDevExt)
        {
            return null;
        }

        /// <summary>
        /// Always returns false, so hit tests on map points never select this graphic. Mouse
        /// interaction comes only through ProcessMessage, in pixel coordinates.
        /// </summary>
        public bool IsMapPointInside(IMapPoint pPos)
        {
            return false;
        }

        public void OnRemove()
        {
        }

        public void Print(IMapDevice pDevice)
        {
        }

        /// <summary>
        /// Returns true only for a left press or a mouse move inside the short-view column. The hit
        /// area stays sw wide even when the panel is widened, so moving onto the label area counts
        /// as leaving and collapses the view.
        /// </summary>
        public bool ProcessMessage(Int32 message, Int32 wParam, Int32 lParam)
        {
            if (message == myConst.WM_LBUTTONDOWN)
            {
                // The high word of lParam is y and the low word is x, each signed, so this decodes
                // a client-area mouse position. For lParam = 0x00500014, y = 80 and x = 20.
                Int32 y = ((lParam) >> 16); Int32 x = (short)lParam;
                // The click area is the drawn box, whose height follows the item count.
                if (x > sx && x < (sx + sw) && y > sy && y < (sy + (m_items - 1) * dh + sw))
                {
                    return true;
                }
            }
            if (message == myConst.WM_MOUSEMOVE)
            {
                Int32 y = ((lParam) >> 16); Int32 x = (short)lParam;
                // Matches the panel height computed in Draw. With 3 items, LENGTH = 89, so a hit
                // needs 10 < x < 43 and 328 < y < 417.
                Int32 LENGTH = (m_items - 1) * dh + sw;
                if (x > sx && x < (sx + sw) && y > sy && y < (sy + LENGTH))
                {
                    // The map is invalidated only when the view changes state, so repeated moves
                    // inside the panel do not trigger repeated repaints.
                    if (!m_FullWindow)
                    {
                        m_beanHandler.pMap.Invalidate(false);
                        m_FullWindow = true;
                    }
                    return true;
                }
                else
                {
                    if (m_FullWindow)
                    {
                        m_beanHandler.pMap.Invalidate(false);
                        m_FullWindow = false;
                    }
                }
            }
            return false;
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

        /// <summary>
        /// A count of 10 or more is ignored and the previous count stays, because the arrays hold
        /// only ten items.
        /// </summary>
        public void SetCount(int count)
        {
            if (count < 10) m_items = count;
        }

        /// <summary>
        /// An index at or past the current count is ignored. The value must be 0 to 3, because Draw
        /// uses it to pick a bitmap.
        /// </summary>
        public void SetValue(int index, int value)
        {
            if (index < m_items)
                a_item[index] = value;
        }

        /// <summary>
        /// Labels set here stay in the array when the count later shrinks, and show again if the
        /// count grows back.
        /// </summary>
        public void SetText(int index, string text)
        {
            if (index < m_items)
                a_itemtxt[index] = text;
        }
    }


    // обрабатываемые windows-сообщения
    class myConst
    {
        public myConst() { }

        public static int WM_MOUSEWHEEL = 0x020A;
        /// <summary>
        /// One wheel notch in Win32 wheel messages. Only WM_LBUTTONDOWN and WM_MOUSEMOVE are
        /// compared in ProcessMessage.
        /// </summary>
        public static int WHEEL_DELTA = 120;
        public static int WM_LBUTTONDBLCLK = 0x0203;
        public static int WM_RBUTTONDBLCLK = 0x0204;
        public static int WM_LBUTTONUP = 0x0202;
        public static int WM_LBUTTONDOWN = 0x0201;
        public static int WM_MOUSEMOVE = 0x0200;
        public static int WM_SIZE = 0x0005;
    }

    /// <summary>
    /// A plain record of three strings and a coordinate pair, with public fields and no checks.
    /// </summary>
    class wMessageItem3
    {
        public string Str1;
        public string Str2;
        public string Str3;
        public double x;
        public double y;
        public wMessageItem3(string nStr1, string nStr2, string nStr3, double nx, double ny)
        {
            Str1 = nStr1;
            Str2 = nStr2;
            Str3 = nStr3;
            x = nx;
            y = ny;
        }
    }

    // Класс, объединяющий указатели на все потенциально полезные интерфейсы.
    class HeadHandler
    {
        public IBaseViewThread pBaseView;
        public IGrymObjectFactory pFactory;
        public BaseViewFrame pFrame;
        public ICustomPage DevisesPage;
        public Grym pRoot;
        public ILayerCollection pLayers;
        public IMap pMap;
        public IMapCoordinateTransformationGeo pMapCoordinateTransformationGeo;
        public IMenu pMenu;
        public IPopupMenu pPopupMenu;
        public mRibbon ribbon;
        public CWebLantania wdb;
        /// <summary>
        /// The interfaces are read in dependency order: factory and frame from the view, the map
        /// from the frame, then the map's context menu, transformation and layers.
        /// </summary>
        public HeadHandler(Grym pRoot, IBaseViewThread pBaseView)
        {
            this.pRoot = pRoot;
            this.pBaseView = pBaseView;
            // Предварительно подготовленные данные.
            pFactory = this.pBaseView.Factory;
            pFrame = pBaseView.Frame;
            pMap = pFrame.Map;
            pMapCoordinateTransformationGeo = pMap.CoordinateTransformation as IMapCoordinateTransformationGeo;
            // Both fields come from the same ContextMenu property, seen through two interfaces.
            // Terminate releases each field on its own.
            pMenu = pMap.ContextMenu;
            pPopupMenu = pMap.ContextMenu;
            pLayers = pMap.Layers;
            // Страница со списком доступных устройств.
            DevisesPage = new DevisesPageControl();
            // База данных.
            wdb = null;
        }
        /// <summary>
        /// The device page is terminated first and the ribbon's buttons release their icons, then
        /// each host interface wrapper is released fully. The map-derived objects go before the
        /// map, frame, factory, view and root that they came from.
        /// </summary>
        public void Terminate()
        {
            (DevisesPage as DevisesPageControl).Terminate();
            // ribbon is not set in the constructor, so it must be assigned before Terminate runs.
            ribbon.Terminate();
            // Только те, что не Grym-объекты.
            do { } while (Marshal.ReleaseComObject(pLayers) > 0);
            do { } while (Marshal.ReleaseComObject(pMenu) > 0);
            do { } while (Marshal.ReleaseComObject(pPopupMenu) > 0);
            // Null when the map's transformation is not geographic.
            if (pMapCoordinateTransformationGeo != null)
                do { } while (Marshal.ReleaseComObject(pMapCoordinateTransformationGeo) > 0);
            do { } while (Marshal.ReleaseComObject(pMap) > 0);
            do { } while (Marshal.ReleaseComObject(pFrame) > 0);
            do { } while (Marshal.ReleaseComObject(pFactory) > 0);
            do { } while (Marshal.ReleaseComObject(pBaseView) > 0);
            do { } while (Marshal.ReleaseComObject(pRoot) > 0);
        }
    }


}
