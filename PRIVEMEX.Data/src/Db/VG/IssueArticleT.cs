using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    /// <summary>
    /// This file may be replaced with future builds.  To change it, either
    /// run EF Core reverse engineering manually or run powershell script VGData\res\RebuildVGData.ps1.
    /// </summary>
    [Table("IssueArticleT")]
    public class IssueArticleT
    {
        public IssueArticleT()
        {
            IssueArticleLs = new HashSet<IssueArticleL>();
        }

        /// <summary>
        /// Each image may be stored as bytes, as a URL, or both; both are nullable, so readers must
        /// handle either being missing.
        /// </summary>
        [Key]
        public int IssueArticleK { get; set; }
        /// <summary>
        /// No StringLength, so the URLs are varchar(max).
        /// </summary>
        [Unicode(false)]
        public string? IconURL { get; set; }
        /// <summary>
        /// Byte arrays load with the row, so queries that need no images should project them away
        /// to avoid loading large data.
        /// </summary>
        public byte[]? IconImage { get; set; }
        public byte[]? HeroImage { get; set; }
        [Unicode(false)]
        public string? HeroImageURL { get; set; }
        public byte[]? TeaserImage { get; set; }
        [Unicode(false)]
        public string? TeaserImageURL { get; set; }
        /// <summary>
        /// These are the imagesfor the large browse carousel tiles
        /// </summary>
        public byte[]? CarouselTileImage { get; set; }
        [Unicode(false)]
        public string? CarouselTileImageURL { get; set; }
        /// <summary>
        /// Note that this field is also used to indicate if the article is an election issue or some other category of article.
        /// </summary>
        public bool IsActive { get; set; }

        [InverseProperty(nameof(IssueArticleL.IssueArticleKNavigation))]
        public virtual ICollection<IssueArticleL> IssueArticleLs { get; set; }
    }
}
