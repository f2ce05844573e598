/*
 * Shows the user's devices on the map as a shape layer that the host map queries for shapes,
 * either by id or by rectangle. Each query filters the device list it was given by the devices'
 * Visible flags, so checkbox changes made elsewhere show up at the next query. One cursor object
 * is created on the first query and restarted for each later one, so both query methods return the
 * same instance. The other members supply the caption, icon, tag and visibility rules that the
 * host reads.
 */
using System;
using System.Linq;
using GrymCore;
using Dataset;
using NortaTro;

namespace GrymPluginsLantania
{
    public class CTraksLayer : IControlPlacement, IControlAppearance, ILayer, IPluginShapeLayer
    {
        /// <summary>
        /// Every query filters this list again rather than keeping a snapshot, so Visible changes
        /// made to its devices take effect at the next query.
        /// </summary>
        private SortList<UserDevice> _carlist;
        public SortList<UserDevice> CarList
        {
            set
            {
                _carlist = value;
            }
            get { return _carlist; }
        }
       
        private bool _visibleState = true;
        /// <summary>
        /// Created lazily by whichever query runs first, then reused through Restart, so a cursor
        /// returned earlier is reset by the next query.
        /// </summary>
        private CTraksLayerCursor tlc;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="cl">Список устройств пользователя</param>
        public CTraksLayer(SortList<UserDevice> cl)
        {
            _carlist = cl;
        }

        #region IControlPlacement Members

        public string PlacementCode
        {
            get
            {
                return "2224SamplePluginLayers:0131";
            }
        }

        #endregion

        #region IControlAppearance Members

        public string Caption
        {
            get
            {
                return "Треки,мониторинг";
            }
        }

        public string Description
        {
            get
            {
                return "В этом слое треки";
            }
        }

        public object Icon
        {
            get
            {
                // The resource image is re-encoded in its own format into a byte array because the
                // host's factory builds the raster from memory bytes; this work is repeated on
                // every get.
                System.Drawing.Image im = Properties.Resources.cargrey;
                byte[] data = null;
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    im.Save(stream, im.RawFormat);
                    data = stream.ToArray();
                    stream.Close();
                }

                return LantaniaPlugin.pHeadHandler.pFactory.CreateRasterFromMemory(data);
            }
        }

        public string Tag
        {
            get { return "lantaniaTraksLayer"; }
        }

        #endregion

        #region ILayer Members

        /// <summary>
        /// The scale is ignored: the layer shows in map windows and the overview window, and not on
        /// printers or any other device type.
        /// </summary>
        public bool CheckVisible(int nScale, GrymCore.DeviceType nType)
        {
            switch (nType)
            {
                case GrymCore.DeviceType.DeviceTypeWindow: return true;
                case GrymCore.DeviceType.DeviceTypeOverview: return true;
                case GrymCore.DeviceType.DeviceTypePrinter: return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Get and set visibility of layer
        /// </summary>
        public bool VisibleState
        {
            get
            {
                return _visibleState;
            }
            set
            {
                _visibleState = value;
            }
        }

        /// <summary>
        /// Определение надо ли подписывать этот слой (самого источника)
        /// </summary>
        /// <param name="lScale"></param>
        /// <param name="devType"></param>
        /// <returns></returns>
        public bool CheckLabelVisible(int lScale, GrymCore.DeviceType devType)
        {          
            // Labels are shown at every scale and on every device type.
            return true;
        }


        public IPluginShapeCursor QueryShapeById(Int32 nOID)
        {
            if (tlc == null)
            {
                // The id and every visible device are handed to the cursor as they are; no
                // matching by id happens here.
                tlc = new CTraksLayerCursor(nOID, _carlist.Where(ud => ud.Visible ));
            }
            else tlc.Restart(nOID, _carlist.Where(ud => ud.Visible));
            return tlc;
        }

        public IPluginShapeCursor QueryShapes(IMapRect pRect)
        {
            
            // Создаем курсор
            // Получить документы где maxy > mniny
            // и minx < maxx
            SortList<UserDevice> retList = _carlist.Where(ud => false);
            
            foreach (UserDevice ud in _carlist.Where(ud => ud.Visible))
            {
                IMapPoint pmin = ((UserDevice2)ud).grymMin;
                IMapPoint pmax = ((UserDevice2)ud).grymMax;
                // Devices with no computed minimum corner are left out of the result.
                if (pmin == null) continue;
                // A device's box is kept unless it lies wholly to one side of the rectangle, so
                // touching edges count as overlap. With pRect X from 10 to 20, a device spanning X
                // 18 to 25 passes, because 25 is not below 10 and 18 is not above 20.
                if (!(pmax.X < pRect.MinX)
                    &&
                !(pmin.X > pRect.MaxX)
                    &&
                !(pmax.Y < pRect.MinY)
                    &&
                !(pmin.Y > pRect.MaxY))
                {
                    retList.Add(ud);
                }
            }
            // Если минимум или максимум отсуствует то не отображаем
            if (tlc == null)
            {
                // The rectangle and only the overlapping visible devices go to the cursor.
                tlc = new CTraksLayerCursor(pRect, retList);
            }
            else tlc.Restart(pRect, retList);
            return tlc;
        }

        /// <summary>
        /// Get default reference scale of layer.
        /// </summary>
        public int ReferenceScale
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Set/get the legend visualization mode.
        /// </summary>
        public bool ScalableSymbol
        {
            get { return true; }
        }

        /// <summary>
        /// If the attribute of the feature is queried and the layer is not Selectable,
        /// no attributes is returned and the value for that layer is NULL.
        /// </summary>
        public bool Selectable
        {
            get
            {
                return true;
            }
        }

        #endregion
    }
}
