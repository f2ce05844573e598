/*
 * Map layer that shows the monitored devices from a shared SortList, drawn on window and overview
 * devices but not on printers. Each query first keeps the devices marked Visible. QueryShapes then
 * keeps only those whose last map point lies in the requested rectangle, and QueryShapeById passes
 * the id on. Results go out through reusable cursors: one id cursor restarted on every call, and
 * rectangle cursors that are pooled while unfinished and reused once complete.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Dataset;
using NortaTro;
using GrymCore;
using Color = System.Drawing.Color;
using Image = System.Drawing.Image;

namespace GrymPluginsLantania
{
    public class CCarsLayer : IControlAppearance,IPluginShapeLayer,IControlPlacement
    {
        /// <summary>
        /// Replacing this through CarList takes effect on the next QueryShapes or QueryShapeById
        /// call.
        /// </summary>
        SortList<UserDevice> _carlist;
        public SortList<UserDevice> CarList
        {
            get { return _carlist; }
            set
            {
                _carlist = value;
            }
        }
        bool _visibleState = true;

        /// <summary>
        /// Created on the first QueryShapeById and restarted afterwards; the same instance is
        /// returned each time, so a new lookup restarts any earlier one.
        /// </summary>
        CCarsLayerCursor tlcId;

        public CCarsLayer(SortList<UserDevice> cl)
        {
            _carlist = cl;
        }

        public string PlacementCode
        {
            get { return "2223SamplePluginLayers:0130"; }
        }

        public string Caption
        {
            get { return "Автомобили,мониторинг"; }
        }

        public string Description
        {
            get { return "В этом слое отражается положение и треки объектов"; }
        }

        public object Icon
        {
            get {
                // A new raster is built on every read: the embedded image is saved to memory in
                // its own format, and the bytes are passed to the factory.
                Image image = Properties.Resources.cargrey;

                byte[] imageBytes = null;

                using (MemoryStream stream = new MemoryStream())
                {
                    image.Save(stream,image.RawFormat);
                    imageBytes = stream.GetBuffer();
                    stream.Close();
                }


                return LantaniaPlugin.pHeadHandler.pFactory.CreateRasterFromMemory(imageBytes);
 
            }

        }

        public string Tag
        {
            get { return "lantaniaLayer"; }
        }

        /// <summary>
        /// Holds rectangle cursors that were still unfinished when a new query arrived; QueryShapes
        /// takes a completed one back out before creating another.
        /// </summary>
        List<CCarsLayerCursor> tlcList = new List<CCarsLayerCursor>();



        CCarsLayerCursor tlc;

        /// <summary>
        /// Drawn on the map window and the overview; left out when printing.
        /// </summary>
        public bool CheckVisible(int nScale, GrymCore.DeviceType nType)
        {
            switch (nType)
            {
                case GrymCore.DeviceType.DeviceTypeWindow:
                    return true;

                case GrymCore.DeviceType.DeviceTypeOverview:
                    return true;

                case GrymCore.DeviceType.DeviceTypePrinter:
                    return false;

                default:
                    return false;
            }

        }

        public bool VisibleState
        {
            get {
                return _visibleState;
            }
            set {
                _visibleState = value;
            }
        }

        public bool CheckLabelVisible(int lScale, GrymCore.DeviceType devType)
        {
            return true;
        }

        public IPluginShapeCursor QueryShapeById(int nOID)
        {
            if(tlcId == null)
            {
                tlcId = new CCarsLayerCursor(nOID, _carlist.Where(ud=>(ud).Visible));
            }
            else
            {
                tlcId.Restart(nOID, _carlist.Where(ud => (ud).Visible));
             }
            return tlcId;
        }



        public IPluginShapeCursor QueryShapes(IMapRect pRect)
        {

            RectangleD filterRec = new RectangleD(pRect);
            

            SortList<UserDevice> listForCursor=_carlist.Where(ud => (ud).Visible);
            // Where with a predicate that is never true yields a SortList with no devices, which
            // then collects the matches.
            SortList<UserDevice> listFiltered = _carlist.Where(ud => (false));

            foreach (UserDevice ud in listForCursor)
            {
                // Every device is cast to UserDevice2, and one without a last map point is
                // skipped. The bounds are inclusive because only strict < and > reject, so a point
                // exactly on an edge is kept.
                var lp = ((UserDevice2)ud).grymLastPoint;
                if(lp==null)
                    continue;

                if(lp.X<pRect.MinX)
                    continue;

                if(lp.X>pRect.MaxX)
                    continue;

                if(lp.Y<pRect.MinY)
                    continue;

                if(lp.Y>pRect.MaxY)
                    continue;


                listFiltered.Add(ud);

            }

            // Example: the first call creates tlc. If the host calls again while tlc is
            // unfinished, tlc goes into tlcList. A finished pooled cursor, if there is one, is
            // then removed and restarted; otherwise a new cursor is made.
            if (tlc == null)
            {
                tlc = new CCarsLayerCursor(filterRec, listFiltered);
            }
            else
            {
                if(tlc.CursorComplete())
                    tlc.Restart(filterRec, listFiltered);
                else
                {
                    tlcList.Add(tlc);
                    tlc = tlcList.FirstOrDefault(tlc0 => tlc0.CursorComplete());
                    if (tlc == null)
                    {
                        tlc = new CCarsLayerCursor(filterRec, listFiltered);
                    }
                    else
                    {
                        tlcList.Remove(tlc);
                        tlc.Restart(filterRec, listFiltered);
                    }
                }
            }
       
            return tlc;
        }

        public int ReferenceScale
        {
            get { return 2; }
        }

        public bool ScalableSymbol
        {
            get {
                return true;
            }
        }

        public bool Selectable
        {
            get {
                return true;
            }
        }


    }
}
