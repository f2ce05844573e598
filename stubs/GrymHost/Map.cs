// Stands in for the map program's map (IMap with its layer collection, context menu and geographic
// coordinate transformation) and for its map window. The window draws each added plug-in shape
// layer plainly: QueryShapes over the visible rectangle, Next into a shape fill, then points as the
// cursor's marker raster and lines in its line symbol's colour and width; a click on a shape shows
// the layer's ShapeInfo for it. Local map coordinates are metres of a plain projection around the
// stand-in's city (Moscow, where the seed data lies).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GrymCore;

namespace GrymHost
{
    public class Map : IMap, IMapGraphics
    {
        readonly MapView _view;
        public Map(MapView view) { _view = view; }

        public void Invalidate(bool bForceRedraw) { _view.Invalidate(); }

        public void ShowPos(IMapPoint pPtMap, int nScale, bool bFlash, bool bDisableFly)
        {
            _view.ShowPos(pPtMap.X, pPtMap.Y, nScale);
        }

        public IMapRect GetMapVisibleRect() { return ComWrap.Wrap<IMapRect>(_view.VisibleRect()); }

        public ILayerCollection Layers { get { return ComWrap.Wrap<ILayerCollection>(new LayerCollection(_view)); } }

        public IPopupMenu ContextMenu { get { return ComWrap.Wrap<IPopupMenu>(_view.MapMenu); } }

        public object CoordinateTransformation { get { return ComWrap.Wrap<object>(new GeoTransformation()); } }

        // Not called by the plug-in.
        public IMapRect FullExtent { get { throw new NotImplementedException(); } }
        public void ShowFullExtent() { throw new NotImplementedException(); }
        public void SetMapVisibleRect(IMapRect newVal, bool bDisableFly) { throw new NotImplementedException(); }
        public int HWindow { get { throw new NotImplementedException(); } }
        public IMapTools Tools { get { throw new NotImplementedException(); } }
        public void CopyMap(IDevRect pSource, int hDCDest, IDevPoint pDest) { throw new NotImplementedException(); }
        public IMapInfoControllers MapInfoControllers { get { throw new NotImplementedException(); } }
        public ISelection GetSelection(string bsTag, bool bForceCreate) { throw new NotImplementedException(); }

        // The plug-in casts the map to IMapGraphics and calls nothing on it.
        public Callout CreateCallout(IMapPoint pPtAnchor, bool bAutoClose, IDevPoint pVector, IDevSize pSize) { throw new NotImplementedException(); }
        public void AddGraphic(IGraphicBase pGraphic) { throw new NotImplementedException(); }
        public void RemoveGraphic(IGraphicBase pGraphic) { throw new NotImplementedException(); }
        public void BringToFront(IGraphicBase pGraphic, bool bRedraw) { throw new NotImplementedException(); }
        public void SendToBack(IGraphicBase pGraphic, bool bRedraw) { throw new NotImplementedException(); }
        public int GraphicCount { get { throw new NotImplementedException(); } }
        IGraphicBase IMapGraphics.this[int nIndex] { get { throw new NotImplementedException(); } }
        public IGraphicBase get_GraphicByPosition(IMapPoint pPosition) { throw new NotImplementedException(); }
        public IGraphicBase get_GraphicByTag(string bsTag) { throw new NotImplementedException(); }
    }

    public class LayerCollection : ILayerCollection
    {
        readonly MapView _view;
        public LayerCollection(MapView view) { _view = view; }

        public void AddLayer(ILayer pVal)
        {
            _view.Layers.Add((ILayer)ComWrap.Unwrap(pVal));
            _view.Invalidate();
        }

        public void RemoveLayer(ILayer pVal)
        {
            _view.Layers.Remove((ILayer)ComWrap.Unwrap(pVal));
            _view.Invalidate();
        }

        public ILayer FindLayer(string bsTag) { throw new NotImplementedException(); }
        public IMapInfoLayer this[IGrymLayer pLayer] { get { throw new NotImplementedException(); } }
    }

    /// <summary>
    /// Longitude/latitude in degrees to local metres: an equirectangular projection around the
    /// latitude of the stand-in's city.
    /// </summary>
    public class GeoTransformation : IMapCoordinateTransformationGeo
    {
        public const double RefLat = 55.75;
        const double MetresPerDegree = 111320.0;
        static readonly double s_kx = MetresPerDegree * Math.Cos(RefLat * Math.PI / 180);

        public static MapPoint ToLocal(double lon, double lat) { return new MapPoint(lon * s_kx, lat * MetresPerDegree); }

        public IMapPoint GeoToLocal(IMapPoint pSrcGeo) { return ComWrap.Wrap<IMapPoint>(ToLocal(pSrcGeo.X, pSrcGeo.Y)); }

        public IMapPoint LocalToGeo(IMapPoint pSrcLocal)
        {
            return ComWrap.Wrap<IMapPoint>(new MapPoint(pSrcLocal.X / s_kx, pSrcLocal.Y / MetresPerDegree));
        }

        // Not called by the plug-in.
        public string Spheroid { get { throw new NotImplementedException(); } }
    }

    /// <summary>
    /// The map's context menu; the plug-in only takes it and lets it go.
    /// </summary>
    public class MapMenu : IPopupMenu
    {
    }

    /// <summary>
    /// One shape as a cursor filled it: its object id and its components of points.
    /// </summary>
    public class Shape
    {
        public int Oid;
        public List<ShapeComponent> Components = new List<ShapeComponent>();
    }

    public class ShapeComponent
    {
        public ComponentDimension Dimension;
        public List<PointF> Points = new List<PointF>();
    }

    public class ShapeFill : IShapeFill
    {
        public Shape Shape = new Shape();

        public void SetOID(int nOID) { Shape.Oid = nOID; }

        public void AddComponent(ComponentDimension nDim, object vtData)
        {
            Shape.Components.Add(new ShapeComponent { Dimension = nDim });
        }

        public void AddPoint(double nX, double nY)
        {
            if (Shape.Components.Count == 0) AddComponent(ComponentDimension.ComponentDimensionPoint, null);
            Shape.Components[Shape.Components.Count - 1].Points.Add(new PointF((float)nX, (float)nY));
        }
    }

    /// <summary>
    /// A shape as the map window drew it: the layer, the shape and what it was drawn with.
    /// </summary>
    public class DrawnShape
    {
        public IPluginShapeLayer Layer;
        public Shape Shape;
        public RasterMarkerSymbol Marker;
        public SimpleLineSymbol Line;
        public Rectangle Bounds;
    }

    public class MapView : Control
    {
        public readonly List<ILayer> Layers = new List<ILayer>();
        public readonly MapMenu MapMenu = new MapMenu();
        public List<DrawnShape> Drawn = new List<DrawnShape>();
        public readonly Label Popup = new Label();

        // The centre of the view in local metres and the metres shown by one pixel.
        public double CenterX, CenterY, MetresPerPixel = 7;

        public MapView()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.FromArgb(242, 239, 233);
            MapPoint c = GeoTransformation.ToLocal(37.632, 55.760);
            CenterX = c.X; CenterY = c.Y;
            Popup.AutoSize = true;
            Popup.BackColor = Color.LightYellow;
            Popup.BorderStyle = BorderStyle.FixedSingle;
            Popup.Padding = new Padding(4);
            Popup.Visible = false;
            Popup.Click += delegate { Popup.Visible = false; };
            Controls.Add(Popup);
        }

        /// <summary>
        /// The scale as an integer 1:N for a 96 dpi screen, as the layers are asked with it.
        /// </summary>
        public int Scale { get { return (int)Math.Round(MetresPerPixel * 96 / 0.0254); } }

        public MapRect VisibleRect()
        {
            double w = Math.Max(Width, 1) * MetresPerPixel / 2, h = Math.Max(Height, 1) * MetresPerPixel / 2;
            return new MapRect { MinX = CenterX - w, MaxX = CenterX + w, MinY = CenterY - h, MaxY = CenterY + h };
        }

        public PointF ToDevice(PointF p)
        {
            return new PointF((float)(Width / 2.0 + (p.X - CenterX) / MetresPerPixel),
                              (float)(Height / 2.0 - (p.Y - CenterY) / MetresPerPixel));
        }

        public void ShowPos(double x, double y, int scale)
        {
            CenterX = x; CenterY = y;
            if (scale > 0) MetresPerPixel = scale * 0.0254 / 96;
            Invalidate();
        }

        /// <summary>
        /// Asks every visible shape layer for its shapes in the visible rectangle and notes how each
        /// is drawn. OnPaint draws the result; tests read it.
        /// </summary>
        public List<DrawnShape> QueryShapes()
        {
            List<DrawnShape> drawn = new List<DrawnShape>();
            foreach (ILayer l in Layers.ToList())
            {
                IPluginShapeLayer layer = l as IPluginShapeLayer;
                if (layer == null || !layer.VisibleState || !layer.CheckVisible(Scale, DeviceType.DeviceTypeWindow)) continue;
                IPluginShapeCursor cursor = (IPluginShapeCursor)ComWrap.Unwrap(layer.QueryShapes(ComWrap.Wrap<IMapRect>(VisibleRect())));
                if (cursor == null) continue;
                ShapeFill fill = new ShapeFill();
                IShapeFill wrappedFill = ComWrap.Wrap<IShapeFill>(fill);
                while (cursor.Next(wrappedFill))
                {
                    DrawnShape d = new DrawnShape { Layer = layer, Shape = fill.Shape };
                    fill.Shape = new Shape();
                    if (d.Shape.Components.Any(c => c.Dimension == ComponentDimension.ComponentDimensionPoint))
                        d.Marker = ComWrap.Unwrap(cursor.MarkerSymbol) as RasterMarkerSymbol;
                    if (d.Shape.Components.Any(c => c.Dimension == ComponentDimension.ComponentDimensionLine))
                        d.Line = ComWrap.Unwrap(cursor.LineSymbol) as SimpleLineSymbol;
                    drawn.Add(d);
                }
            }
            return drawn;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            List<DrawnShape> drawn;
            try { drawn = QueryShapes(); }
            catch (Exception ex)
            {
                g.DrawString("Ошибка слоя: " + ex.Message, Font, Brushes.DarkRed, 4, 4);
                return;
            }
            foreach (DrawnShape d in drawn)
            {
                RectangleF bounds = RectangleF.Empty;
                foreach (ShapeComponent c in d.Shape.Components)
                {
                    PointF[] pts = c.Points.Select(ToDevice).ToArray();
                    if (pts.Length == 0) continue;
                    if (c.Dimension == ComponentDimension.ComponentDimensionLine && d.Line != null
                        && d.Line.Style != SimpleLineStyle.SimpleLineStyleNull && pts.Length > 1)
                    {
                        using (Pen pen = new Pen(d.Line.Color, (float)Math.Max(d.Line.Width, 1)))
                            g.DrawLines(pen, pts);
                        bounds = Union(bounds, Bound(pts, (float)d.Line.Width + 3));
                    }
                    if (c.Dimension == ComponentDimension.ComponentDimensionPoint && d.Marker != null)
                    {
                        Bitmap b = d.Marker.Raster.Bitmap;
                        foreach (PointF p in pts)
                        {
                            RectangleF r = new RectangleF(p.X - b.Width / 2f, p.Y - b.Height / 2f, b.Width, b.Height);
                            g.DrawImage(b, r);
                            bounds = Union(bounds, r);
                        }
                    }
                }
                d.Bounds = Rectangle.Round(bounds);
            }
            Drawn = drawn;
        }

        static RectangleF Bound(PointF[] pts, float pad)
        {
            float x0 = pts.Min(p => p.X), y0 = pts.Min(p => p.Y), x1 = pts.Max(p => p.X), y1 = pts.Max(p => p.Y);
            return RectangleF.FromLTRB(x0 - pad, y0 - pad, x1 + pad, y1 + pad);
        }

        static RectangleF Union(RectangleF a, RectangleF b) { return a.IsEmpty ? b : RectangleF.Union(a, b); }

        /// <summary>
        /// The topmost drawn shape at a point of the window: markers before lines, later layers
        /// before earlier ones, lines only near one of their segments.
        /// </summary>
        public DrawnShape HitTest(Point p)
        {
            for (int i = Drawn.Count - 1; i >= 0; i--)
            {
                DrawnShape d = Drawn[i];
                if (!d.Bounds.Contains(p)) continue;
                if (d.Marker != null) return d;
                foreach (ShapeComponent c in d.Shape.Components)
                {
                    PointF[] pts = c.Points.Select(ToDevice).ToArray();
                    for (int k = 1; k < pts.Length; k++)
                        if (Distance(p, pts[k - 1], pts[k]) <= (d.Line == null ? 0 : d.Line.Width) / 2 + 4) return d;
                }
            }
            return null;
        }

        static double Distance(Point p, PointF a, PointF b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
            double ex = a.X + t * dx - p.X, ey = a.Y + t * dy - p.Y;
            return Math.Sqrt(ex * ex + ey * ey);
        }

        /// <summary>
        /// A click: the shape under it shows its ShapeInfo (asked by id, as a map program identifies
        /// a feature) as plain text beside the click; a click on nothing hides it.
        /// </summary>
        public void ClickAt(Point p)
        {
            DrawnShape d = HitTest(p);
            if (d == null) { Popup.Visible = false; return; }
            IPluginShapeCursor cursor = (IPluginShapeCursor)ComWrap.Unwrap(d.Layer.QueryShapeById(d.Shape.Oid));
            Popup.Text = HtmlToText(cursor.ShapeInfo);
            Popup.Location = new Point(Math.Max(0, Math.Min(p.X + 8, Width - Popup.PreferredWidth)),
                                       Math.Max(0, Math.Min(p.Y + 8, Height - Popup.PreferredHeight)));
            Popup.Visible = true;
            Popup.BringToFront();
        }

        public static string HtmlToText(string html)
        {
            // As a browser would: whitespace runs are one space, lines break at <br/> only.
            string s = Regex.Replace(html ?? "", "<style.*?</style>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"\s*<br\s*/?>\s*", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]*>", "");
            s = Regex.Replace(s, @" *\n *", "\n");
            return WebUtility.HtmlDecode(s).Trim();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left) ClickAt(e.Location);
        }
    }
}
