/*
 * Supplies fixed pairs of query text and display label for picking services. The TV and radio
 * lists differ only in the bouquet file they read from. ServiceMode gives one reference string per
 * mode, ending in its type filter.
 */
using System.Collections.Generic;

namespace DreamboxManagerSuite.Classes
{
    public static class clsServiceType
    {
        /// <summary>
        /// Each call builds a new list, so callers may change it without affecting later calls.
        /// </summary>
        public static List<clsService> ServiceTypeTV()
        {
            return new List<clsService>() { new clsService("FROM BOUQUET \"bouquets.tv\" ORDER BY bouquet", "Bouquets"), new clsService("FROM PROVIDERS ORDER BY name", "Provider") };
        }

        public static List<clsService> ServiceTypeRadio()
        {
            return new List<clsService>() { new clsService("FROM BOUQUET \"bouquets.radio\" ORDER BY bouquet", "Bouquets"), new clsService("FROM PROVIDERS ORDER BY name", "Provider") };
        }

        public static List<clsService> ServiceMode()
        {
            return new List<clsService>() { 
                new clsService("1:7:1:0:0:0:0:0:0:0:(type == 1) || (type == 17) || (type == 195) || (type == 25)", "TV"), 
                new clsService("1:7:2:0:0:0:0:0:0:0:(type == 2)", "Radio"),
            };
        }
    }
}
