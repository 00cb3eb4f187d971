/*
 * Checks the receiver data parsers and the translation lookup. EPG events are parsed from a
 * literal XML string. Bouquets and their channels are downloaded through clsWebDreamboxClient with
 * the profile from MainWindowTests. The culture is switched to German and always set back
 * afterwards.
 */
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
            // A single event starts at Unix time 1700000000 and lasts 2700 seconds.
            string xml = "<e2eventlist><e2event><e2eventid>42</e2eventid><e2eventstart>1700000000</e2eventstart><e2eventduration>2700</e2eventduration>"
                + "<e2eventtitle>News</e2eventtitle><e2eventdescription>Today</e2eventdescription><e2eventdescriptionextended>More</e2eventdescriptionextended>"
                + "<e2eventservicereference>1:0:19:283D:3FB:1:C00000:0:0:0:</e2eventservicereference><e2eventservicename>Das Erste HD</e2eventservicename></e2event></e2eventlist>";
            var list = new clsEPGList().getEPGList(xml);
            Assert.Single(list);
            Assert.Equal(42, list[0].E2EventID);
            // The short and extended descriptions are joined with a newline.
            Assert.Equal("Today\nMore", list[0].DisplayDescription);
            // The end is start plus duration: 1700000000 + 2700 = 1700002700, converted with the
            // same timestamp helper.
            Assert.Equal(clsUnixTimeStamp.Timestamp2Date(1700002700), list[0].E2EventEndDate);
            // Combines the service name, a colon and a space, and the title.
            Assert.Equal("Das Erste HD: News", list[0].ChannelandDescription);
        }
    
        [Fact]
        public void BouquetsAndTheirChannelsWithNowEventsComeFromTheReceiver()
        {
            clsProfile profile = MainWindowTests.StandIn();
            string bouquetsRef = clsServiceType.ServiceTypeTV()[0].E2EventServiceReference;
            string tvRef = clsServiceType.ServiceMode()[0].E2EventServiceReference;
            // The TV mode reference and the bouquet reference are escaped separately and joined
            // into one sRef value.
            var bouquets = new clsBouquetList().getBouquetList(new clsWebDreamboxClient(profile, "/web/getservices?sRef=" + System.Uri.EscapeDataString(tvRef) + System.Uri.EscapeDataString(bouquetsRef)).DownloadData());
            Assert.Contains(bouquets, b => b.E2ServiceName == "Favourites (TV)");
            // The first bouquet's reference is passed as bRef to epgnow to get each channel's
            // current event.
            var channels = new clsServiceList().getServiceList(new clsWebDreamboxClient(profile, "/web/epgnow?bRef=" + System.Uri.EscapeDataString(bouquets[0].E2ServiceReference)).DownloadData());
            Assert.Contains(channels, c => c.E2EventServiceName == "Das Erste HD" && c.E2EventTitle != null && c.Readable_Timespan != "");
        }

        [Fact]
        public void LanguageGivesGermanForAGermanCultureAndTheKeyWhenMissing()
        {
            try
            {
                clsLanguage.SetCulture("de-DE");
                Assert.Equal("&Datei", clsLanguage.GetString("&File"));
                Assert.Equal("Wollen Sie den Timer\n{0}\nwirklich löschen?", clsLanguage.GetString("Do you really want to delete the timer\n{0}?"));
                // A key with no translation comes back unchanged, newline included.
                Assert.Equal("no such\nkey", clsLanguage.GetString("no such\nkey"));
            }
            finally
            {
                // Runs even when an assertion fails, so the culture is always reset.
                clsLanguage.SetCulture("en-US");
            }
        }
    }
}
