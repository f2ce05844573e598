/*
 * A map layer for geozones that the host calls to draw and to pass mouse messages. Draw builds a
 * GDI+ Graphics on the device context and calls DrawGeozones and then DrawNewGeozone. DrawGeozone
 * projects a zone's geographic points through the handler's factory, GeoToLocal and the device's
 * MapToDevice, then fills the polygon in the normal colour or the selected colour. ProcessMessage
 * decodes click coordinates and runs the same projection to test for a vertex within 6 px, or runs
 * it in reverse on a double-click.
 */
using System;

using System.Drawing;
using GrymCore;

using System.Drawing.Drawing2D;
using gpsDatabase;
using NortaTro;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GrymPluginsLantania
{
    class mGraphGeozonesLayer : IGraphicCustom, IGraphicBase, IActiveElement
    {
        /// <summary>
        /// Supplies the point factory, the geo/local coordinate transformation and the map used in
        /// every projection here.
        /// </summary>
        private HeadHandler pbeanHandler = null;
        private int m_X;
        private int m_Y;
        private int m_Select;

        string m_Tag;
        private Pen m_penblack;
        private SolidBrush m_brushblack;
        private SolidBrush m_brushstr;

        private SolidBrush m_groundbrush;
        private SolidBrush m_borderbrush;
        private Pen m_borderpen;

        private SolidBrush m_groundbrush_new;
        private SolidBrush m_borderbrush_new;
        private Pen m_borderpen_new;

        private SolidBrush m_groundbrush_sel;
        private SolidBrush m_borderbrush_sel;
        private Pen m_borderpen_sel;

        private SolidBrush m_brushbgreen;
        private SolidBrush m_brushred;

        [DllImport("user32.dll")]
        private static extern int MessageBox(int HWnd, string Text, string Caption, int Type);

        public mGraphGeozonesLayer(HeadHandler beanHandler)
        {
            this.pbeanHandler = beanHandler;
            this.m_Tag = "GrymPlugin.MyWindow.GraphGeozonesLayer";
            this.m_brushblack = new SolidBrush(Color.Black);
            this.m_brushstr = new SolidBrush(Color.Black);
            this.m_penblack = new Pen(Color.Black, 2);

            // Three colour sets share one pattern: fill at alpha 100, border at alpha 200. Yellow
            // is the normal set, blue has the _new suffix and red has the _sel suffix.
            this.m_groundbrush = new SolidBrush(Color.FromArgb(100, 255, 255, 0));
            this.m_borderbrush = new SolidBrush(Color.FromArgb(200, 255, 255, 0));
            this.m_borderpen = new Pen(Color.FromArgb(200, 255, 255, 0), 2);

            this.m_groundbrush_new = new SolidBrush(Color.FromArgb(100, 0, 0, 255));
            this.m_borderbrush_new = new SolidBrush(Color.FromArgb(200, 0, 0, 255));
            this.m_borderpen_new = new Pen(Color.FromArgb(200, 0, 0, 255), 2);

            this.m_groundbrush_sel = new SolidBrush(Color.FromArgb(100, 255, 0, 0));
            this.m_borderbrush_sel = new SolidBrush(Color.FromArgb(200, 255, 0, 0));
            this.m_borderpen_sel = new Pen(Color.FromArgb(200, 255, 0, 0), 2);
        }

        public void Draw(IMapDevice pDevice)
        {
            DateTime curTime = DateTime.Now;
            // The Graphics wraps the device's DC and is disposed when Draw returns, so all
            // painting must happen inside these two calls.
            IntPtr h = (IntPtr)pDevice.SafeDC;
            using Graphics graphics1 = Graphics.FromHdc(h);
            graphics1.PageUnit = GraphicsUnit.Pixel;

            DrawGeozones(pDevice, graphics1);

            DrawNewGeozone(pDevice, graphics1);
        }

        private void DrawGeozone(IMapDevice pDevice, Graphics pGraphics, GeoZone gz, int type)
        {
            // Zones with Status of 3 or more are not drawn at all.
            if (gz.Status < 3)
            {
                GraphicsPath graphicsPath1 = new GraphicsPath();
                graphicsPath1.StartFigure();
                // num1/num2 hold the current device point and num3/num4 the previous one. A line
                // is added from the previous point to the current one from the second vertex on.
                // For A, B, C this adds AB and BC, and CloseFigure adds CA.
                int num1 = 0;
                int num2 = 0;
                int num3 = 0;
                int num4 = 0;
                for (int i = 0; i < gz.Points.Count; i++)
                {
                    
                    // Points are stored as lon/lat. They go geo → local map → device pixels, and
                    // each intermediate COM object is released in the same iteration.
                    IMapPoint pt = pbeanHandler.pFactory.CreateMapPoint(((geopoint)gz.Points[i]).lon, ((geopoint)gz.Points[i]).lat);
                    IMapPoint mpt = pbeanHandler.pMapCoordinateTransformationGeo.GeoToLocal(pt);
                    IDevPoint dpt = pDevice.MapToDevice(mpt);
                    num3 = num1;
                    num4 = num2;
                    num1 = dpt.X;
                    num2 = dpt.Y;
                    if (i != 0)
                    {
                        graphicsPath1.AddLine(num3, num4, num1, num2);
                    }

                    while (Marshal.ReleaseComObject(dpt) > 0) { };
                    while (Marshal.ReleaseComObject(mpt) > 0) { };
                    while (Marshal.ReleaseComObject(pt) > 0) { };
                }
                graphicsPath1.CloseFigure();
                // Type 0 draws the normal colours. Any other value draws in red and adds a handle
                // on each vertex.
                if (type == 0)
                {
                    pGraphics.FillPath(m_groundbrush, graphicsPath1);
                    pGraphics.DrawPath(m_borderpen, graphicsPath1);
                }
                else
                {
                    pGraphics.FillPath(m_groundbrush_sel, graphicsPath1);
                    pGraphics.DrawPath(m_borderpen_sel, graphicsPath1);
                    for (int i = 0; i < gz.Points.Count; i++)
                    {
                        IMapPoint pt = pbeanHandler.pFactory.CreateMapPoint(((geopoint)gz.Points[i]).lon, ((geopoint)gz.Points[i]).lat);
                        IMapPoint mpt = pbeanHandler.pMapCoordinateTransformationGeo.GeoToLocal(pt);
                        IDevPoint dpt = pDevice.MapToDevice(mpt);

                        // An 11x11 circle centred on the vertex. For a vertex at (100, 50) the
                        // bounding box spans 95..105 by 45..55.
                        pGraphics.FillEllipse(m_borderbrush_sel, dpt.X - 5, dpt.Y - 5, 11, 11);

                        while (Marshal.ReleaseComObject(dpt) > 0) { };
                        while (Marshal.ReleaseComObject(mpt) > 0) { };
                        while (Marshal.ReleaseComObject(pt) > 0) { };
                    }
                }
            }
        }

        private void DrawGeozones(IMapDevice pDevice, Graphics pGraphics)
        {
        }

        private void DrawNewGeozone(IMapDevice pDevice, Graphics pGraphics)
        {
        }
        public void Print(IMapDevice pDevice)
        {
        }

        /// <summary>
        /// Returning null and false here gives the host no bounds and no hit for this layer.
        /// </summary>
        public IDevRect GetBoundRect(IMapDevice ppDevExt)
        {
            return null;
        }

        public bool IsMapPointInside(IMapPoint pPos)
        {
            return false;
        }

        public void OnRemove()
        {
        }

        /// <summary>
        /// Returning true tells the host the message was handled.
        /// </summary>
        public bool ProcessMessage(int message, int wParam, int lParam)
        {
            if (message == myConst.WM_LBUTTONDOWN)
            {
                // lParam packs x in the low word and y in the high word, each signed. For example,
                // 0x00C80064 gives x = 100, y = 200.
                int y = lParam >> 16;
                int x = (short)lParam;

                // The coordinates are decoded before this check. A missing handler only means the
                // click is not handled.
                if (this.pbeanHandler == null)
                {
                    return false;
                }
                // Hit radius in pixels. Each vertex closer than the best distance so far replaces
                // it. With distances 4 then 3, vertex 1 becomes DragPoint. Nothing at 6 or more is
                // picked.
                double m_Distance = 6;
                GeoZone gz = new GeoZone();
                for (int i = 0; i < gz.Points.Count; i++)
                {
                    IMapPoint pt = pbeanHandler.pFactory.CreateMapPoint(((geopoint)gz.Points[i]).lon, ((geopoint)gz.Points[i]).lat);
                    IMapPoint mpt = pbeanHandler.pMapCoordinateTransformationGeo.GeoToLocal(pt);

                    IDevPoint dpt = ((IMapDevice)pbeanHandler.pMap).MapToDevice(mpt);
                    // Plain Euclidean pixel distance, computed from integer device coordinates.
                    double len = Math.Sqrt((dpt.X - x) * (dpt.X - x) + (dpt.Y - y) * (dpt.Y - y));
                    if (len < m_Distance)
                    {
                        m_Distance = len;
                        gz.DragPoint = i;
                    }

                    // These do-while forms release exactly as the while loops elsewhere do: repeat
                    // until the count is zero.
                    do
                    {
                    }
                    while (Marshal.ReleaseComObject(dpt) > 0);
                    do
                    {
                    }
                    while (Marshal.ReleaseComObject(mpt) > 0);
                    do
                    {
                    }
                    while (Marshal.ReleaseComObject(pt) > 0);
                }
                // True is returned whether or not a vertex fell within range.
                return true;

            }
            else if (message == myConst.WM_MOUSEMOVE)
            {
            }
            else if (message == myConst.WM_LBUTTONDBLCLK)
            {
                int y = lParam >> 16;
                int x = (short)lParam;

                // Runs the projection in reverse, device pixel → local map → geographic point.
                IDevPoint dpt = pbeanHandler.pFactory.CreateDevPoint(x, y);
                IMapPoint mpt = ((IMapDevice)pbeanHandler.pMap).DeviceToMap(dpt);
                IMapPoint pt = pbeanHandler.pMapCoordinateTransformationGeo.LocalToGeo(mpt);

                while (Marshal.ReleaseComObject(dpt) > 0) { };
                while (Marshal.ReleaseComObject(mpt) > 0) { };
                while (Marshal.ReleaseComObject(pt) > 0) { };

                // Passes false to Invalidate on the map so the layer is redrawn after the
                // double-click.
                pbeanHandler.pMap.Invalidate(false);
                return true;
            }
            else if (message == myConst.WM_RBUTTONDBLCLK)
            {
            }

            // Messages not handled above go back to the host with false. This includes mouse-move
            // and right double-click, whose branches are empty.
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
    }
}
