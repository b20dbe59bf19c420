/*
 * Describes a web page with a name, base URL and an enum string.
 */
using System;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public class WebPageModel
    {
        public int WebPageK { get; set; }

        public string Name { get; set; }

        public string BaseUrl { get; set; }

        public string Enum { get; set; }
    }
}
