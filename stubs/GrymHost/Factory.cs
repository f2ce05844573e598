// Stands in for the map program's object factory (IGrymObjectFactory) and the small objects it
// makes: map and device points, rasters from PNG bytes, simple line, fill and text symbols with OLE
// colours (0x00BBGGRR), raster marker symbols. Only what the plug-in calls does anything; the
// symbols' own drawing members are not called by it and throw.
using System;
using System.Drawing;
using System.IO;
using GrymCore;

namespace GrymHost
{
    public class ObjectFactory : IGrymObjectFactory
    {
        public IDevPoint CreateDevPoint(int nX, int nY)
        {
            return ComWrap.Wrap<IDevPoint>(new DevPoint { X = nX, Y = nY });
        }

        public IMapPoint CreateMapPoint(double nX, double nY)
        {
            return ComWrap.Wrap<IMapPoint>(new MapPoint(nX, nY));
        }

        public IRaster CreateRasterFromMemory(Array saVal)
        {
            return ComWrap.Wrap<IRaster>(new Raster((byte[])saVal));
        }

        public ISimpleLineSymbol CreateSimpleLineSymbol(SimpleLineStyle nStyle, double nWidth, uint clrLine)
        {
            return ComWrap.Wrap<ISimpleLineSymbol>(new SimpleLineSymbol { Style = nStyle, Width = nWidth, OleColor = clrLine });
        }

        public ISimpleFillSymbol CreateSimpleFillSymbol(SimpleFillStyle nStyle, uint clrForeground, uint clrBackground, ILineSymbol pBorder)
        {
            return ComWrap.Wrap<ISimpleFillSymbol>(new SimpleFillSymbol
            {
                Style = nStyle, OleForeground = clrForeground, OleBackground = clrBackground,
                Border = ComWrap.Unwrap(pBorder) as SimpleLineSymbol
            });
        }

        public IRasterMarkerSymbol CreateRasterMarkerSymbol(IRaster pRaster, double nScale)
        {
            return ComWrap.Wrap<IRasterMarkerSymbol>(new RasterMarkerSymbol { Raster = (Raster)ComWrap.Unwrap(pRaster), Scale = nScale });
        }

        public ITextSymbol CreateTextSymbol(stdole.IFont pFont, uint clrText)
        {
            return ComWrap.Wrap<ITextSymbol>(new TextSymbol { Font = pFont, Color = clrText });
        }

        /// <summary>
        /// An OLE colour (0x00BBGGRR) as a .NET colour. The high byte, which the plug-in fills with
        /// its track transparency, is not drawn by this stand-in.
        /// </summary>
        public static Color FromOle(uint clr)
        {
            return ColorTranslator.FromOle((int)(clr & 0xFFFFFF));
        }
    }

    public class MapPoint : IMapPoint
    {
        public MapPoint(double x, double y) { X = x; Y = y; }
        public double X { get; private set; }
        public double Y { get; private set; }
    }

    public class MapRect : IMapRect
    {
        public double MinX { get; set; }
        public double MinY { get; set; }
        public double MaxX { get; set; }
        public double MaxY { get; set; }
    }

    public class DevPoint : IDevPoint
    {
        public int X { get; set; }
        public int Y { get; set; }
    }

    /// <summary>
    /// A picture given as PNG (or any GDI+ format) bytes.
    /// </summary>
    public class Raster : IRaster
    {
        public readonly byte[] Data;
        Bitmap _bitmap;

        public Raster(byte[] data) { Data = data; }

        public Bitmap Bitmap
        {
            get { return _bitmap ?? (_bitmap = new Bitmap(new MemoryStream(Data))); }
        }
    }

    /// <summary>
    /// The ISymbol members that every symbol carries; the plug-in never calls them.
    /// </summary>
    public abstract class SymbolBase : ISymbol
    {
        public void Draw(IMapDevice pDevice, object vtPoints, object vtParts, object vtAdditionalData) { throw new NotImplementedException(); }
        public void DrawSample(int hDC, IDevRect pDevRect) { throw new NotImplementedException(); }
        public ISymbol CloneHighlighted(uint clrHightlight) { throw new NotImplementedException(); }
        public bool IsPointInside(IMapDevice pDevice, IMapPoint pPos, object vtPoints, object vtParts, object vtAdditionalData) { throw new NotImplementedException(); }
    }

    public class SimpleLineSymbol : SymbolBase, ISimpleLineSymbol
    {
        public SimpleLineStyle Style;
        public double Width;
        public uint OleColor;
        public Color Color { get { return ObjectFactory.FromOle(OleColor); } }
    }

    public class SimpleFillSymbol : ISimpleFillSymbol
    {
        public SimpleFillStyle Style;
        public uint OleForeground, OleBackground;
        public SimpleLineSymbol Border;
        public Color Foreground { get { return ObjectFactory.FromOle(OleForeground); } }
    }

    public class RasterMarkerSymbol : IRasterMarkerSymbol
    {
        public Raster Raster;
        public double Scale;
    }

    public class TextSymbol : SymbolBase, ITextSymbol
    {
        public stdole.IFont Font { get; set; }
        public uint Color { get; set; }
        public void DrawTextSymbol(IMapDevice pDevice, int nX, int nY, string bsText) { throw new NotImplementedException(); }
    }
}
