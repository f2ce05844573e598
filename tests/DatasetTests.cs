using System;
using System.Linq;
using Dataset;
using NortaTro;
using Xunit;

namespace Tests
{
    public class DatasetTests
    {
        [Fact]
        public void ReadsFilteredOrderedLimitedListThroughExpression()
        {
            CDatabaseLantania db = new CDatabaseLantania();
            int device_id = 1;
            DateTime since = DateTime.UtcNow.AddHours(-2);
            SortList<Trak> traks = db.Trak.GetObjectListByExpr(t => t.DeviceId == device_id && t.Dat1 > since, "Dat1 desc", 3);
            Assert.Equal(3, traks.Count);
            Assert.All(traks, t => Assert.Equal(1, t.DeviceId));
            Assert.True(traks[0].Dat1 > traks[1].Dat1 && traks[1].Dat1 > traks[2].Dat1);
        }
    }
}
