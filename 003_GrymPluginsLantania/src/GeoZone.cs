/*
 * Holds a zone as an id, a description, a state, a status and an ordered list of geopoint vertices
 * kept in an untyped ArrayList. Clone copies it with fresh geopoint objects, GetCenter averages
 * the vertices, and GetPoint reads one by index.
 */
using System;
using System.Collections;

namespace GrymPluginsLantania
{
	class geopoint
	{
		public double lat;
		public double lon;

		public geopoint()
		{
		}
		/// <summary>
		/// Arguments come longitude first, the reverse of the field order.
		/// </summary>
		public geopoint(double _lon, double _lat)
		{
			lat = _lat;
			lon = _lon;
		}
	}

	class GeoZone
	{
		decimal id;
        String descr;

        ArrayList points = new ArrayList();
        /// <summary>
        /// Starts at -1; Clone does not copy it, so a copy begins at -1 again.
        /// </summary>
        int drop_index = -1;
		int state;

        int status;

        public GeoZone() { drop_index = -1; }

        public GeoZone Clone()
        {
            GeoZone ret = new GeoZone();
            ret.ID = id;
            ret.Description = descr;

            // points
            geopoint p;
            foreach (geopoint gp in points)
            {
                p = new geopoint(gp.lon, gp.lat);
                ret.Points.Add(p);
            }
            ret.State = state;
            ret.Status = status;

            return ret;
        }

        public geopoint GetCenter()
        {
            // Plain mean of the coordinates: (0,0),(2,0),(2,2),(0,2) gives (1,1). With no points,
            // both divisions are 0/0 and give NaN.
            double x = 0, y = 0;
            int i;
            for (i = 0; i < points.Count; i++)
            {
                x += ((geopoint)points[i]).lon;
                y += ((geopoint)points[i]).lat;
            }

            return new geopoint(x / points.Count, y / points.Count);

        }
        public geopoint GetPoint(int i)
        {
            // A high out-of-range index returns null; a negative one reaches ArrayList and throws.
            if (points.Count <= i)
                return null;
            return (geopoint)points[i];
        }


        public String Description
        {
            set { descr = value; }
            get { return descr; }
        }
        public int DragPoint
        {
            set { drop_index = value; }
            get { return drop_index; }
        }
        public decimal ID
        {
            set { id = value; }
            get { return id; }
        }
        public ArrayList Points
        {
            get { return points; }
        }
        public int State
        {
            set{state = value;}
            get{return state;}
        }

        public int Status
        {
            set{status=value;}
            get{return status;}
        }
    }
}
