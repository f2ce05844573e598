/*
 * Registers a plugin map layer with the Grym host and provides a bounds type for vehicle search.
 * EvdaniaLayer answers the host's layer, appearance and placement queries with fixed values:
 * visible and selectable, labels hidden, reference scale 1000, and a VisibleState setter that
 * ignores its value. RectangleD copies the four bounds of a map rectangle and compares them within
 * a small tolerance.
 */
using System;
using GrymCore;
using System.Drawing;

namespace GrymPluginsLantania
{
    class EvdaniaLayer : ILayer, IPluginShapeLayer, IControlAppearance, IControlPlacement
    {
        public EvdaniaLayer()
        {

        }
        #region IPluginShapeLayer Members

        public bool CheckLabelVisible(int lScale, DeviceType devType)
        {
            // Labels are hidden at every scale and for every device type.
            return false;
        }

        public bool CheckVisible(int nScale, DeviceType nType)
        {
            // The layer reports itself visible at every scale and for every device type.
            return true;
        }
        
        public IPluginShapeCursor QueryShapeById(int devid)
        {           
            return null;
        }

        public IPluginShapeCursor QueryShapes(IMapRect pRect)
        {
            return null;
        }

        public void Terminate()
        {
            //do nothing
        }

        #endregion


        #region IControlAppearance Members

        public string Caption
        {
            get { return "LANTANIA"; }
        }

        public string Description
        {
            get { return "Система мониторинга LANTANIA"; }
        }

        public object Icon
        {
            get { return null; }
        }

        #endregion

        #region IControlPlacement Members

        public string PlacementCode
        {
            get { return "1002Evdania.GrymPlugin.Grym.EvdaniaLayer:1"; }
        }

        #endregion

        #region ILayer Members

        public int ReferenceScale
        {
            get
            {
                return 1000;
            }
        }

        public bool ScalableSymbol
        {
            get { return false; }
        }

        public bool Selectable
        {
            get { return true; }
        }

        public string Tag
        {
            get { return "Evdania.GrymPlugin.Grym.EvdaniaLayer"; }
        }

        public bool VisibleState
        {
            get
            {
                return true;
            }
            // Writes are ignored, so the getter stays true whatever the host sets.
            set
            {
                //do nothing
            }
        }
        #endregion
    }

    #region RectangleD для поиска автомобилей в диапазоне

    /// <summary>
    /// Класс для определения видимого диапазона.
    /// Так как пролем грыма лишь в необходимости определения входит
    /// точка или выходит, то необходимости в высчитывании пересечений
    /// и тд нет - классы описывающие это из-за этого отсутствуют
    /// </summary>
    public class RectangleD
    {
        public double MinX;
        public double MaxX;
        public double MinY;
        public double MaxY;

        /// <summary>
        /// Copies the bounds once as doubles, so later changes to pRect do not affect this object.
        /// </summary>
        public RectangleD(IMapRect pRect)
        {
            this.MinX = pRect.MinX;
            this.MaxX = pRect.MaxX;
            this.MinY = pRect.MinY;
            this.MaxY = pRect.MaxY;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // A non-null object of another type makes this cast throw InvalidCastException instead
            // of returning false.
            RectangleD p = (RectangleD)obj;

            // Each bound must match within 1e-8. For example, MinX 10.0 and 10.000000005 differ by
            // 5e-9 and count as equal, while 10.00000002 does not.
            return (Math.Abs(this.MinX - p.MinX) < 0.00000001) &&
            (Math.Abs(this.MaxX - p.MaxX) < 0.00000001) &&
            (Math.Abs(this.MinY - p.MinY) < 0.00000001) &&
            (Math.Abs(this.MaxY - p.MaxY) < 0.00000001);
        }

        public override int GetHashCode()
        {
            return (MinX).GetHashCode()
                ^ (MaxX).GetHashCode()
                ^ (MinY).GetHashCode()
                ^ (MaxY).GetHashCode();
        }
    }
    #endregion

}
