using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace PRIVEMEX.Data.Models.VG;

    /// <summary>
    /// A permission item inside an area, optionally narrowed by SubArea and typed through
    /// AuthorizationItemTypeK.
    /// </summary>
    public class AuthorizationItemModel
    {
        /// <summary>
        /// The authorization item that the state chair role holds, beside the people authorization
        /// items (6700 to 6730).
        /// </summary>
        public const int RoleNameStateChair = 6740;

        [Key]
        public int AuthorizationItemK { get; set; }

        /// <summary>
        /// if SubArea is null, then this is the inner class
        /// if SubArea is not null, then this is some leaf node plugged into these values
        /// each categoryoption can have their own AuthorizationObject table entry
        /// 
        /// EXAMPLE:
        /// CATEGORY ID = CategoryOption.CategoryK
        /// AREA (SwitchCase)       = InsightCategory
        /// Officers                 = TechnicalOverview
        /// </summary>
        public int AuthorizationAreaK { get; set; }


        /// <summary>
        /// Purpose appears to be a human friendly label
        /// </summary>
        [Required]
        public string Description { get; set; } = null!;

        /// <summary>
        /// This appears to be COMMENTS
        /// </summary>
        public string? Comments { get; set; }

        /// <summary>
        /// This appears to be a human friendly label
        /// </summary>
        [StringLength(100)]
        public string Enum { get; set; }

        /// <summary>
        /// If Null, then this is not a SubArea & acts like a full area
        /// Data points to that category for readability
        ///
        /// EXAMPLE:
        /// 1. Top Level Authorization Object
        /// SubArea = null
        /// 2. SubArea Authorization Object ... subArea = "1"
        /// SubArea = "1"
        /// </summary>
        [StringLength(1000)]
        public string? SubArea { get; set; }

        /// <summary>
        /// This is a reference the VW table which was a string name? reference
        /// </summary>
        public int? AuthorizationItemTypeK { get; set; }



        /// <summary>
        /// Navigations to the rows named by AuthorizationAreaK and AuthorizationItemTypeK; null
        /// when they are not loaded.
        /// </summary>
        public AuthorizationAreaModel? AuthorizationArea { get; set; }
        public AuthorizationItemTypeModel? AuthorizationItemType { get; set; }
    }
