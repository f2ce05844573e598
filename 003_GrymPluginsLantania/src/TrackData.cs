/*
 * Device id and two timestamps grouped as one value-type record.
 */
using System;

namespace GrymPluginsLantania
{
    struct TrackData
    {
        public long devid;
        public DateTime dts;
        public DateTime dtf;
    }
}
