using System.Globalization;
using System.Threading;
using DreamboxManagerSuite.Classes;
using Xunit;

namespace DreamboxManagerSuite.Tests
{
    public class ParserTests
    {
        [Fact]
        public void EPGListParsesEventsIntoGridRows()
        {
            string xml = "<e2eventlist><e2event><e2eventid>42</e2eventid><e2eventstart>1700000000</e2eventstart><e2eventduration>2700</e2eventduration>"
                + "<e2eventtitle>News</e2eventtitle><e2eventdescription>Today</e2eventdescription><e2eventdescriptionextended>More</e2eventdescriptionextended>"
                + "<e2eventservicereference>1:0:19:283D:3FB:1:C00000:0:0:0:</e2eventservicereference><e2eventservicename>Das Erste HD</e2eventservicename></e2event></e2eventlist>";
            var list = new clsEPGList().getEPGList(xml);
            Assert.Single(list);
            Assert.Equal(42, list[0].E2EventID);
            Assert.Equal("Today\nMore", list[0].DisplayDescription);
            Assert.Equal(clsUnixTimeStamp.Timestamp2Date(1700002700), list[0].E2EventEndDate);
            Assert.Equal("Das Erste HD: News", list[0].ChannelandDescription);
        }
    }
}
