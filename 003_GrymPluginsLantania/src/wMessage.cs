/*
 * A panel drawn over the map that shows tabbed message lists: up to ten lists exist, of which
 * TabCount tabs are drawn. Each row shows three text columns and holds a map position. Draw
 * computes the layout fields from the device's clip bounds, and ProcessMessage hit-tests mouse
 * messages against those same fields, so hits only make sense after a full draw. Hover (set on
 * mouse move), clicks and wheel events change the shared scroll and selection state. Every state
 * change recomputes the scroll buttons with ButtonVal and invalidates the map so Draw runs again.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using GrymCore;
using NortaTro;

namespace GrymPluginsLantania
{
    class wMessage : IGraphicCustom, IGraphicBase, IActiveElement
    {
        /// <summary>
        /// m_brush is the translucent panel and tab fill, m_brushselectitem highlights the hovered
        /// row or button, m_brushaspen fills the scroll thumb, and m_pen draws the outlines.
        /// </summary>
        private System.Drawing.SolidBrush m_brush;
        private System.Drawing.SolidBrush m_brushstr;
        private System.Drawing.SolidBrush m_brushselectitem;
        private System.Drawing.SolidBrush m_brushaspen;
        private System.Drawing.Pen m_pen;
        private HeadHandler m_beanHandler;
        /// <summary>
        /// One list per tab, ten in all, with the newest item at index 0 because AddListItem
        /// inserts at the front.
        /// </summary>
        private ArrayList[] a_ListMessage;
        private string[] a_TabCaption;
        private Bitmap[] a_msgicon;
        private Bitmap[] a_msgicongray;
        /// <summary>
        /// Button order is 0 jump to top, 1 half page up, 2 half page down, 3 jump to end; the icon
        /// arrays use the same order.
        /// </summary>
        private bool[] a_ButtonEnable;
        /// <summary>
        /// Only the first three entries are set and used, one per text column.
        /// </summary>
        private int[] a_ColumnWidth;
        private string m_Tag;
        private bool m_isActive;
        private bool isNeedSize;

        /// <summary>
        /// Margins and gaps of the layout, in pixels.
        /// </summary>
        private int tabLeft, tabBottom, tabClient, tabClientLeft, tabButton;
        private int sizeIcon2GIS;

        /// <summary>
        /// w* is the whole panel including the tab strip, with wR as its corner radius; c* is the
        /// client area below the tabs.
        /// </summary>
        private int wX, wY, wW, wH, wR;
        private int cX, cY, cW, cH, cR;
        /// <summary>
        /// tX and tY are the centre of the first button, tD is the vertical step between buttons,
        /// and tR is their corner radius.
        /// </summary>
        private int tX, tY, tD, tR;
        private int FullX, FullY;

        private int TabActive, TabCount, TabHeight, TabWidth;

        private int ButtonWidth;
        /// <summary>
        /// Index of the hovered button, or -1 when none is hovered; clicks act on this value, not
        /// on the click coordinates.
        /// </summary>
        private int ButtonSelected;

        /// <summary>
        /// Horizontal room between the client edge and the buttons, used by the scroll bar.
        /// </summary>
        private int ScrollAria;
        private int ListItemHeight;
        /// <summary>
        /// Column x offsets, measured from wX + tabClientLeft.
        /// </summary>
        private int ListItemLeft1, ListItemLeft2, ListItemLeft3;
        /// <summary>
        /// Number of visible rows. It is also the page size: scroll steps move half of it, 4 rows.
        /// </summary>
        private int ListItemCountPrint;
        /// <summary>
        /// Hovered row counted from the first visible row, not from the list start; -1 when no row
        /// is hovered.
        /// </summary>
        private int ListItemSelected;
        /// <summary>
        /// Index of the first visible item. A single value is shared by all tabs, so switching tabs
        /// resets it to 0.
        /// </summary>
        private int ListItemTop;

        /// <summary>
        /// Set on each mouse move to whether the pointer is inside the panel; wheel and clicks are
        /// handled only while it is true.
        /// </summary>
        private bool m_WindowFocused;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int MessageBox(int HWnd, string Text, string Caption, int Type);

        /// <summary>
        /// The position and size values set here are replaced by the layout computed in Draw.
        /// </summary>
        public wMessage(HeadHandler beanHandler)
        {
            m_beanHandler = beanHandler;

            m_Tag = "GrymPlugin.MyWindow.Message";

            tabLeft = 10;
            tabBottom = 11;
            tabClient = 6;
            tabClientLeft = 51;
            tabButton = 10;

            sizeIcon2GIS = 33;

            wX = tabLeft;
            wY = 550;
            wW = 500;
            wH = 150;
            wR = 4;

            tX = 0;
            tY = 0;
            tD = 0;
            tR = 0;

            TabActive = 0;
            TabCount = 3;
            TabHeight = 20;
            TabWidth = 100;

            ButtonWidth = 20;
            ButtonSelected = -1;

            a_ButtonEnable = new bool[4];

            ScrollAria = 10;
            ListItemHeight = 16;
            ListItemLeft1 = 0;
            ListItemLeft2 = 110;
            ListItemLeft3 = 190;
            ListItemCountPrint = 8;
            ListItemSelected = -1;

            ListItemTop = 0;

            m_WindowFocused = false;
            isNeedSize = true;

            m_brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(180, 225, 243, 229));
            m_brushstr = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            m_brushselectitem = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(100, 107, 156, 118));
            m_brushaspen = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(225, 107, 156, 118));
            m_pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(225, 107, 156, 118), 1);

            Assembly a = this.GetType().Assembly;
            // The eight icons are loaded from embedded resources by exact name; a missing name
            // yields a null stream, and the Bitmap constructor then throws.
            Stream bupup = a.GetManifestResourceStream("Evdania.GrymPlugin.Resources.iconmsgupup.png");
            Stream bup = a.GetManifestResourceStream("Evdania.GrymPlugin.Resources.iconmsgup.png");
            Stream bdwn = a.GetManifestResourceStream("Evdania.GrymPlugin.Resources.iconmsgdown.png");
            Stream bdwndwn = a.GetManifestResourceStream("Evdania.GrymPlugin.Resources.iconmsgdowndown.png");

            Stream bupupg = a.GetManifestResourceStream("Evdania.GrymPlugin.Resources.iconmsgupupgray.png");
            Stream bupg = a.GetManifestResourceStream("Evdania.GrymPlugin.Resources.iconmsgupgray.png");
            Stream bdwng = a.GetManifestResourceStream("Evdania.GrymPlugin.Resources.iconmsgdowngray.png");
            Stream bdwndwng = a.GetManifestResourceStream("Evdania.GrymPlugin.Resources.iconmsgdowndowngray.png");

            // Coloured icons are drawn for enabled buttons and gray ones for disabled buttons, in
            // button index order.
            a_msgicon = new Bitmap[] {
                new Bitmap(bupup),
                new Bitmap(bup),
                new Bitmap(bdwn),
                new Bitmap(bdwndwn)
            };
            a_msgicongray = new Bitmap[] {
                new Bitmap(bupupg),
                new Bitmap(bupg),
                new Bitmap(bdwng),
                new Bitmap(bdwndwng)
            };

            {
                // Default captions, numbered from 1, for all ten tabs; only the first TabCount are
                // drawn.
                a_TabCaption = new string[10];
                for (int i = 0; i < 10; i++)
                    a_TabCaption[i] = "Вкладка " + (i + 1);
            }
            {
                a_ColumnWidth = new int[5];
                a_ListMessage = new ArrayList[10];
                for (int i = 0; i < 10; i++)
                    a_ListMessage[i] = new ArrayList();
            }

            isNeedSize = true;
            m_isActive = false;

            // The lists are empty and the scroll is at 0, so all four buttons start disabled.
            ButtonVal();
        }
        /// <summary>
        /// Returns false for every point, so the map never hit-tests this panel by map position.
        /// </summary>
        public bool IsMapPointInside(IMapPoint pPos){
            return false;
        }
        /// <summary>
        /// Tab must be 0 to 9. ListItemTop is not adjusted, so when the view is scrolled, each
        /// insert pushes the visible rows down by one item.
        /// </summary>
        public void AddListItem(int Tab, wMessageItem3 item)
        {
            a_ListMessage[Tab].Insert(0, item);
            ButtonVal();
            m_beanHandler.pMap.Invalidate(false);
        }
        /// <summary>
        /// Up buttons are enabled only when scrolled past the top. Down buttons are enabled only
        /// when items remain below the window: with 20 items, top 8 and 8 rows, 16 &lt; 20 keeps
        /// them on; at top 12, 20 &lt; 20 turns them off.
        /// </summary>
        public void ButtonVal()
        {
            if (ListItemTop == 0)
            {
                a_ButtonEnable[0] = false;
                a_ButtonEnable[1] = false;
            }
            else
            {
                a_ButtonEnable[0] = true;
                a_ButtonEnable[1] = true;
            }

            if (ListItemTop + ListItemCountPrint < a_ListMessage[TabActive].Count)
            {
                a_ButtonEnable[2] = true;
                a_ButtonEnable[3] = true;
            }
            else
            {
                a_ButtonEnable[2] = false;
                a_ButtonEnable[3] = false;
            }
        }
        /// <summary>
        /// Empties all ten lists. The scroll reset and redraw inside the loop repeat on each pass,
        /// which has the same effect as doing them once.
        /// </summary>
        public void Clear()
        {
            for (int TabIndex = 0; TabIndex < 10; TabIndex++)
            {
                a_ListMessage[TabIndex].Clear();
                ListItemTop = 0;
                ListItemSelected = -1;
                ButtonVal();
                m_beanHandler.pMap.Invalidate(false);
            }
        }
        /// <summary>
        /// The scroll state is reset only when the cleared tab is the visible one, because the
        /// other tabs do not own it.
        /// </summary>
        public void ClearAt(int index)
        {
            a_ListMessage[index].Clear();
            if (index == TabActive)
            {
                ListItemTop = 0;
                ListItemSelected = -1;
            }
            ButtonVal();
            m_beanHandler.pMap.Invalidate(false);
        }
        public void Draw(IMapDevice pDevice)
        {
            if (!m_isActive)
                return;

            // Nothing is drawn while hidden. The layout is recomputed only when the clip starts at
            // the top, which is taken as a full repaint; partial repaints reuse the last layout.
            IntPtr hdc = (IntPtr)pDevice.SafeDC;
            using Graphics g = Graphics.FromHdc(hdc);
            g.PageUnit = GraphicsUnit.Pixel;
            RectangleF clipRect = g.VisibleClipBounds;

            if (clipRect.Top == 0)
            {
                // Left edge sits past the margin and icon column: 10 * 2 + 33 = 53.
                wX = tabLeft * 2 + sizeIcon2GIS;
                // Height fits the rows, padding and tab strip: 8 * 16 + 6 * 2 + 20 = 160. The
                // panel is anchored 11 px above the bottom and never placed above y = 328; for
                // example, a clip 800 high gives wY = 800 - 160 - 11 = 629.
                wH = ListItemCountPrint * ListItemHeight + tabClient * 2 + TabHeight;
                wY = (int)clipRect.Height - wH - tabBottom;
                if (wY < 328)
                    wY = 328;
                // Width is rounded down to a multiple of TabCount so the tabs fill it exactly: 500
                // / 3 * 3 = 498, giving TabWidth 166.
                wW = wW / TabCount * TabCount;
                cX = wX; cY = wY + TabHeight; cW = wW; cH = wH - TabHeight; cR = wR;
                TabWidth = wW / TabCount;
                // With cH = 140, the first button centre is at cX + 30, cY + 20, and tD = (140 -
                // 20 - 20) / 3 = 33. The last button's centre is then at cY + 119 and its bottom
                // edge at cY + 129, inside the client area.
                tX = cX + tabButton + ButtonWidth / 2 + ScrollAria;
                tY = cY + tabButton + ButtonWidth / 2;
                tD = (cH - tabButton * 2 - ButtonWidth) / 3;
                tR = wR;
                // Column widths are 110 and 80, and the last column takes the rest: 498 - 6 - 51 -
                // 190 = 251.
                a_ColumnWidth[0] = ListItemLeft2 - ListItemLeft1;
                a_ColumnWidth[1] = ListItemLeft3 - ListItemLeft2;
                a_ColumnWidth[2] = wW - tabClient - tabClientLeft - ListItemLeft3;
            }
           
            using GraphicsPath path = new GraphicsPath();
            { 
                // The client frame has no top edge, so the active tab, drawn without its bottom
                // edge, opens into it.
                path.StartFigure();
                path.AddLine(cX + cW, cY, cX + cW, cY + cH - cR * 2);
                path.AddArc(cX + cW - cR * 2, cY + cH - cR * 2, cR * 2, cR * 2, 0, 90);
                path.AddArc(cX, cY + cH - cR * 2, cR * 2, cR * 2, 90, 90);
                path.AddLine(cX, cY + cH - cR * 2, cX, cY);
                g.FillPath(m_brush, path);
                g.DrawPath(m_pen, path);
            }

            using Font fnt = new Font("Arial", 8);
            using StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            using GraphicsPath pathTab = new GraphicsPath();
            for (int i = 0; i < TabCount; i++)
            {
                pathTab.Reset();
                // Each tab has a rounded top. Inactive tabs are closed along cY, which separates
                // them from the client area; the active tab is left open.
                pathTab.AddLine(wX + i * TabWidth, cY, wX + i * TabWidth, wY + cR * 2);
                pathTab.AddArc(wX + i * TabWidth, wY, cR * 2, cR * 2, 180, 90);
                pathTab.AddArc(wX + (i + 1) * TabWidth - cR * 2, wY, cR * 2, cR * 2, 270, 90);
                pathTab.AddLine(wX + (i + 1) * TabWidth, wY + cR * 2, wX + (i + 1) * TabWidth, cY);
                if (TabActive != i)
                    pathTab.AddLine(wX + (i + 1) * TabWidth, cY, wX + i * TabWidth, cY);
                g.FillPath(m_brush, pathTab);
                g.DrawPath(m_pen, pathTab);
                g.DrawString(a_TabCaption[i], fnt, m_brushstr, wX + i * TabWidth + TabWidth / 2, wY + 3, sf);
            }

            {
                {
                    // The scroll thumb is drawn only when the tab has items, which also avoids
                    // dividing by a zero count.
                    int sX = 2;
                    if (a_ListMessage[TabActive].Count != 0)
                    {
                        int sY = cY + tabClient;
                        int sL = cH - tabClient * 2 - 1;

                        int tStart = ListItemTop;
                        int tEnd = ListItemTop + ListItemCountPrint;
                        if (tEnd > a_ListMessage[TabActive].Count)
                            tEnd = a_ListMessage[TabActive].Count;

                        // The thumb spans the visible fraction of the track. With sL = 140 - 12 -
                        // 1 = 127, 20 items and top 8 (so tEnd 16), it runs from sY + 50.8 to sY +
                        // 1 + 101.6.
                        float sStart = sY + (float)(sL * tStart) / (float)a_ListMessage[TabActive].Count;
                        float sEnd = sY + 1 + (float)(sL * tEnd) / (float)a_ListMessage[TabActive].Count;

                        using GraphicsPath pathaspen = new GraphicsPath();
                        pathaspen.StartFigure();
                        pathaspen.AddLine(cX + tabClient + 1 + sX, sStart, cX + tabClient + 5 + sX, sStart);
                        pathaspen.AddLine(cX + tabClient + 5 + sX, sEnd, cX + tabClient + 1 + sX, sEnd);
                        pathaspen.CloseFigure();
                        g.FillPath(m_brushaspen, pathaspen);
                    }

                    using GraphicsPath pathline = new GraphicsPath();
                    pathline.StartFigure();
                    // The track is two flat half-ellipses, at the top and bottom, joined into one
                    // outline by CloseFigure.
                    pathline.AddArc(cX + tabClient + sX, cY + tabClient, 5, 3, 180, 180);
                    pathline.AddArc(cX + tabClient + sX, cY + cH - tabClient - 3, 5, 3, 0, 180);
                    pathline.CloseFigure();
                    g.DrawPath(m_pen, pathline);
                }

                using GraphicsPath pathbtn = new GraphicsPath();

                // Each button is a 20 px rounded square centred on tX, tY + i * tD. It is
                // highlighted only when it is both enabled and hovered, and its 16 px icon is
                // centred in it.
                for (int i = 0; i < 4; i++)
                {
                    pathbtn.StartFigure();
                    pathbtn.AddArc(tX - ButtonWidth / 2, tY - ButtonWidth / 2 + i * tD, tR * 2, tR * 2, 180, 90);
                    pathbtn.AddArc(tX + ButtonWidth / 2 - tR * 2, tY - ButtonWidth / 2 + i * tD, tR * 2, tR * 2, 270, 90);
                    pathbtn.AddArc(tX + ButtonWidth / 2 - tR * 2, tY + ButtonWidth / 2 - tR * 2 + i * tD, tR * 2, tR * 2, 0, 90);
                    pathbtn.AddArc(tX - ButtonWidth / 2, tY + ButtonWidth / 2 - tR * 2 + i * tD, tR * 2, tR * 2, 90, 90);
                    pathbtn.CloseFigure();

                    if (a_ButtonEnable[i] && ButtonSelected==i)
                        g.FillPath(m_brushselectitem, pathbtn);
                    g.DrawPath(m_pen, pathbtn);

                    if (a_ButtonEnable[i])
                        g.DrawImage(a_msgicon[i], tX - 8, tY - 8 + i * tD, 16, 16);
                    else
                        g.DrawImage(a_msgicongray[i], tX - 8, tY - 8 + i * tD, 16, 16);

                    // Resetting keeps earlier buttons out of the path, so the fill never paints
                    // them again.
                    pathbtn.Reset();
                }
                
            }

            { 
                using StringFormat sformat = new StringFormat();
                // Character trimming cuts text at the column width instead of overflowing into the
                // next column.
                sformat.Trimming = StringTrimming.Character;
                for (int i = 0; i < ListItemCountPrint; i++)
                {
                    // Stops early when fewer items than rows remain below ListItemTop.
                    if (i + ListItemTop >= a_ListMessage[TabActive].Count)
                        break;

                    using GraphicsPath pathselectitem = new GraphicsPath();
                    if (ListItemSelected == i)
                    {
                        pathselectitem.StartFigure();
                        pathselectitem.AddLine(wX + tabClientLeft - 1, cY + tabClient + i*ListItemHeight - 1, wX + wW - tabClient, cY + tabClient + i * ListItemHeight - 1);
                        pathselectitem.AddLine(wX + wW - tabClient, cY + tabClient + (i + 1) * ListItemHeight - 1, wX + tabClientLeft - 1, cY + tabClient + (i + 1) * ListItemHeight - 1);
                        pathselectitem.CloseFigure(); 
                        g.FillPath(m_brushselectitem, pathselectitem);
                    }

                    
                    {
                        // The visible row number is offset by ListItemTop to get the list index.
                        // Each text box is 5 px narrower than its column, leaving a gap between
                        // columns.
                        wMessageItem3 item = (wMessageItem3)a_ListMessage[TabActive][i + ListItemTop];
                        RectangleF rect = new RectangleF(wX + tabClientLeft + ListItemLeft1, cY + tabClient + i * ListItemHeight, a_ColumnWidth[0] - 5, 12);
                        g.DrawString(item.Str1, fnt, m_brushstr, rect, sformat);
                        rect = new RectangleF(wX + tabClientLeft + ListItemLeft2, cY + tabClient + i * ListItemHeight, a_ColumnWidth[1] - 5, 12);
                        g.DrawString(item.Str2, fnt, m_brushstr, rect, sformat);
                        rect = new RectangleF(wX + tabClientLeft + ListItemLeft3, cY + tabClient + i * ListItemHeight, a_ColumnWidth[2] - 5, 12);
                        g.DrawString(item.Str3, fnt, m_brushstr, rect, sformat);
                    }
                }
            }
        }

        public IDevRect GetBoundRect(IMapDevice ppDevExt)
        {
            return null;
        }

        public void Hide()
        {
            m_isActive = false;
            m_beanHandler.pMap.Invalidate(false);
        }

        public void OnRemove()
        {
        }

        public void Print(IMapDevice pDevice)
        {
        }

        /// <summary>
        /// Returns true when the panel consumes the message and false to let the map handle it;
        /// every message passes through while the panel is hidden.
        /// </summary>
        public bool ProcessMessage(int message, int wParam, int lParam)
        {
            if (m_isActive)
            {
                // A resize only sets a flag and is never consumed.
                if (message == myConst.WM_SIZE)
                {
                    isNeedSize = true;
                    return false;
                }
                if (message == myConst.WM_MOUSEWHEEL)
                {
                    // In the raw message layout, the wheel delta fills the high word, so the sign
                    // of wParam is the sign of the delta: positive scrolls up.
                    int wheel = wParam;
                    if (!m_WindowFocused)
                        return false;

                    // The wheel scrolls only when a row is hovered, but the message is consumed
                    // anywhere inside the panel.
                    if (ListItemSelected != -1)
                    {
                        if (wheel > 0)
                        {
                            if (a_ButtonEnable[1])
                            {
                                ListItemTop -= ListItemCountPrint / 2;
                                if (ListItemTop < 0)
                                    ListItemTop = 0;
                            }
                        }
                        else if (wheel < 0)
                        {
                            if (a_ButtonEnable[2])
                            {
                                ListItemTop += ListItemCountPrint / 2;
                                // The top is clamped so the last page stays full: with 20 items at
                                // top 12, 12 + 4 = 16 is capped to 20 - 8 = 12.
                                if (ListItemTop > a_ListMessage[TabActive].Count - ListItemCountPrint)
                                    ListItemTop = a_ListMessage[TabActive].Count - ListItemCountPrint;
                            }
                        }
                        ButtonVal();
                        m_beanHandler.pMap.Invalidate(false);
                    }

                    return true;
                }
                if (message == myConst.WM_LBUTTONDBLCLK)
                {
                    if (m_WindowFocused)
                    {
                        // Buttons 1 and 2 scroll again on a double click. A hovered row then
                        // centres the map on that item's coordinates.
                        if (ButtonSelected == 1)
                        {
                            if (a_ButtonEnable[1])
                            {
                                ListItemTop -= ListItemCountPrint/2;
                                if (ListItemTop < 0)
                                    ListItemTop = 0;
                            }
                        }
                        else if (ButtonSelected == 2)
                        {
                            if (a_ButtonEnable[2])
                            {
                                ListItemTop += ListItemCountPrint/2;
                                if (ListItemTop > a_ListMessage[TabActive].Count - ListItemCountPrint)
                                    ListItemTop = a_ListMessage[TabActive].Count - ListItemCountPrint;
                            }
                        }
                        ButtonVal();
                        if (ListItemSelected != -1)
                        {
                            wMessageItem3 item = (wMessageItem3)a_ListMessage[TabActive][ListItemSelected + ListItemTop];
                            IMapPoint pPoint = m_beanHandler.pFactory.CreateMapPoint(item.x, item.y);
                            m_beanHandler.pMap.ShowPos(pPoint, 0, false, false);
                            // The loop releases the COM wrapper until its count reaches 0, so the
                            // point is not held by this code.
                            while (Marshal.ReleaseComObject(pPoint) > 0) { }
                        }
                        m_beanHandler.pMap.Invalidate(false);

                        return true;
                    }
                }
                if (message == myConst.WM_LBUTTONDOWN)
                {
                    // The low word, cast to short, is x, keeping its sign for negative
                    // coordinates; the high word is y.
                    int x = (short)lParam;
                    int y = lParam >> 16;

                    if (m_WindowFocused)
                    {
                        // Above the client area lies the tab strip. Because focus requires wX < x
                        // < wX + wW, and wW = TabCount * TabWidth, the index lies between 0 and
                        // TabCount - 1; for example, x = wX + 200 with TabWidth 166 gives tab 1.
                        if (y < cY)
                        {
                            int oldTabActive = TabActive;
                            TabActive = (x - wX) / TabWidth;

                            if (oldTabActive != TabActive)
                            {
                                ListItemTop = 0;
                                ButtonVal();
                                m_beanHandler.pMap.Invalidate(false);
                            }
                            return true;
                        }
                        else if (ButtonSelected == 0)
                        {
                            if (a_ButtonEnable[0])
                            {
                                ListItemTop = 0;
                            }
                        }
                        else if (ButtonSelected == 1)
                        {
                            if (a_ButtonEnable[1])
                            {
                                ListItemTop -= ListItemCountPrint / 2;
                                if (ListItemTop < 0)
                                    ListItemTop = 0;
                            }
                        }
                        else if (ButtonSelected == 2)
                        {
                            if (a_ButtonEnable[2])
                            {
                                ListItemTop += ListItemCountPrint / 2;
                                if (ListItemTop > a_ListMessage[TabActive].Count - ListItemCountPrint)
                                    ListItemTop = a_ListMessage[TabActive].Count - ListItemCountPrint;
                            }
                        }
                        else if (ButtonSelected == 3)
                        {
                            // Jumping to the end leaves the last page full. The button is enabled
                            // only when Count > ListItemTop + 8, so the new top is positive.
                            if (a_ButtonEnable[3])
                            {
                                ListItemTop = a_ListMessage[TabActive].Count - ListItemCountPrint;
                            }
                        }
                        ButtonVal();
                        m_beanHandler.pMap.Invalidate(false);

                        return true;
                    }
                }
                if (message == myConst.WM_LBUTTONUP)
                {
                    // While the panel is active, every button release is consumed, inside or
                    // outside it.
                    return true;
                }
                if (message == myConst.WM_MOUSEMOVE)
                {
                    int x = (short)lParam;
                    int y = lParam >> 16;

                    // Focus is recomputed on every move. A pointer outside the panel falls through
                    // and returns false, and the hover state is left unchanged.
                    m_WindowFocused = false;

                    if (x > wX && x < wX+wW && y > wY && y < wY+wH)
                    {
                        m_WindowFocused = true;

                        if (x > wX + tabClientLeft && x < wX + wW - tabClient 
                            && y > cY + tabClient && y < cY + cH - tabClient)
                        {
                            // The row is found from the offset into the client area: y = cY + 40
                            // gives (40 - 6) / 16 = 2. A row index past the end of the list is not
                            // treated as a hover.
                            ListItemSelected = (y - cY - tabClient) / ListItemHeight;
                            if (ListItemSelected + ListItemTop < a_ListMessage[TabActive].Count)
                            {
                                ButtonSelected = -1;
                                wMessageItem3 item = (wMessageItem3)a_ListMessage[TabActive][ListItemSelected];
                                m_beanHandler.pMap.Invalidate(false);
                                return true;
                            }
                        }

                        for (int i = 0; i < 4; i++)
                        {
                            // Each button is hit within a 20 px square around its centre.
                            if (Math.Abs(x - tX) <= ButtonWidth / 2 && Math.Abs((y - tY) - i * tD) <= ButtonWidth / 2)
                            {
                                ButtonSelected = i;
                                m_beanHandler.pMap.Invalidate(false);
                                return true;
                            }
                        }

                        // Inside the panel but over nothing, any hover highlight is cleared and
                        // the message is still consumed.
                        if (ListItemSelected != -1)
                        {
                            ListItemSelected = -1;
                            m_beanHandler.pMap.Invalidate(false);
                        }
                        if (ButtonSelected != -1)
                        {
                            ButtonSelected = -1;
                            m_beanHandler.pMap.Invalidate(false);
                        }

                        return true;
                    }
                }

            }

            return false;
        }


        public void SetTabActive(int index)
        {
            // Indexes at or above TabCount are ignored, and selecting the current tab keeps its
            // scroll position.
            if (index < TabCount)
                if (TabActive != index)
                {
                    TabActive = index;
                    ListItemTop = 0;
                    ButtonVal();
                    m_beanHandler.pMap.Invalidate(false);
                }
        }
        public void SetTabCaption(int index, string caption)
        {
            if (index < TabCount)
                a_TabCaption[index] = caption;
        }
        /// <summary>
        /// Counts of 10 or more are ignored, so at most 9 tabs can be set. The tab width changes on
        /// the next full Draw.
        /// </summary>
        public void SetTabCount(int count)
        {
            if (count < 10)
                TabCount = count;
            // An active tab that now falls outside the range moves back to 0.
            if (TabActive >= TabCount)
                TabActive = 0;
        }
        public void Show()
        {
            m_isActive = true;
            m_beanHandler.pMap.Invalidate(false);
        }
        public string Tag
        {
            set
            {
                m_Tag = value;
            }
            get
            {
                return m_Tag;
            }
        }
        /// <summary>
        /// Reflects Show and Hide: true only while the panel is drawn.
        /// </summary>
        public bool Visible
        {
            get
            {
                return m_isActive;
            }
        }

    }
}
