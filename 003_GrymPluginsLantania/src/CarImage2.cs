/*
 * Adds to CarImage a map marker built lazily from its Image bytes. The first read creates a raster
 * marker of size 0.25 and caches it; while Image is null, the marker stays null and is retried on
 * each read.
 */
using NortaTro;
using GrymCore;

namespace GrymPluginsLantania
{
    class CarImage2 : CarImage
    {
        private IMarkerSymbol _grymImage;
        public IMarkerSymbol grymImage
        {
            get
            {
                if (_grymImage == null)
                {
                    if (this.Image != null)
                    {
                        IRaster r = LantaniaPlugin.pHeadHandler.pFactory.CreateRasterFromMemory(Image);
                        _grymImage = LantaniaPlugin.pHeadHandler.pFactory.CreateRasterMarkerSymbol(r, 2 * 0.125);
                    }
                }
                return _grymImage;
            } // get
        } // public IMarkerSymbol grymImage
    }
}
