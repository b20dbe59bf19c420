/*
 * Holds one request record without mapping attributes; under EF Core conventions, ID would become
 * its key.
 */
using System;

namespace PRIVEMEX.Data.Db.talraRiaMobile
{
    public class Request
    {
        public long ID { get; set; }
        public string apiKey { get; set; } = null!;
        public string procedureName { get; set; } = null!;
        public DateTime timestamp { get; set; }
        public string queryString { get; set; } = null!;
    }
}
