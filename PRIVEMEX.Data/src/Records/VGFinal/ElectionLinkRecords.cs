/*
 * Sorts a flat sequence of election links into four lists by LinkType and offers two merged views
 * built from them. Published links go to the future, recent or past list, and future created links
 * get their own list. One merged view joins the three published lists; the other joins future and
 * recent published with future created, leaving out past ones. Links whose type matches none of
 * the four are not kept.
 */
using static PRIVEMEX.Data.Libs.DbEnums;
using System.Collections.Generic;
using System.Linq;

namespace PRIVEMEX.Data.Records.VGFinal
{
    public class ElectionLinkRecords
    {
        public List<ElectionLinkRecord> FuturePublishedLinks { get; set; } = new List<ElectionLinkRecord>();
        public List<ElectionLinkRecord> RecentPublishedLinks { get; set; } = new List<ElectionLinkRecord>();
        public List<ElectionLinkRecord> PastPublishedLinks { get; set; } = new List<ElectionLinkRecord>();

        public List<ElectionLinkRecord> FutureCreatedLinks { get; set; } = new List<ElectionLinkRecord>();

        public ElectionLinkRecords() { }

        /// <summary>
        /// Enumerates list once per category, so four passes; a null list throws on the first
        /// Where.
        /// </summary>
        public ElectionLinkRecords(IEnumerable<ElectionLinkRecord> list)
        {
            FuturePublishedLinks = list.Where(x => x.LinkType == ElectionLinkRecordType.FuturePublished).ToList();
            RecentPublishedLinks = list.Where(x => x.LinkType == ElectionLinkRecordType.RecentPublished).ToList();
            FutureCreatedLinks = list.Where(x => x.LinkType == ElectionLinkRecordType.FutureCreated).ToList();
            PastPublishedLinks = list.Where(x => x.LinkType == ElectionLinkRecordType.PastPublished).ToList();
        }

        /// <summary>
        /// Builds a new list on each read in future, recent, past order, so adding to it leaves the
        /// stored lists unchanged.
        /// </summary>
        public List<ElectionLinkRecord> AllPublishedLinks
        {
            get
            {
                var list = new List<ElectionLinkRecord>();

                list.AddRange(FuturePublishedLinks);
                list.AddRange(RecentPublishedLinks);
                list.AddRange(PastPublishedLinks);

                return list;
            }
        }

        public List<ElectionLinkRecord> AllOtherInterestLinks
        {
            get
            {
                var list = new List<ElectionLinkRecord>();

                list.AddRange(FuturePublishedLinks);
                list.AddRange(RecentPublishedLinks);
                list.AddRange(FutureCreatedLinks);

                return list;
            }
        }
    }
}
