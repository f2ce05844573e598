/*
 * Five display strings plus a free Tag object for one list row; the constructor sets only the
 * strings, leaving Tag null.
 */
using System;

namespace GrymPluginsLantania
{
    class wTrackListItem
    {
        public String Str1;
        public String Str2;
        public String Str3;
        public String Str4;
        public String Str5;
        public object Tag;

        public wTrackListItem(String nStr1, String nStr2, String nStr3, String nStr4, String nStr5)
        {
            Str1 = nStr1;
            Str2 = nStr2;
            Str3 = nStr3;
            Str4 = nStr4;
            Str5 = nStr5;
        }
    }
}
