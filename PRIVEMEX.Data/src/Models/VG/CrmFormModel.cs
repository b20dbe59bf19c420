/*
 * Holds the settings for one CRM form: year, title and edition, the widget and form identifiers, a
 * form type, hero link and titles, free custom content, a creation date and a forward URL. The
 * data annotations mark which strings are required and cap each string's length, e.g. Year at 4
 * characters.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG {
    public class CrmFormModel {
        public int CrmFormK { get; set; }

        [Required]
        [StringLength(4)]
        public string Year { get; set; }

        [Required]
        [StringLength(25)]
        public string Title { get; set; }

        [StringLength(25)]
        public string Edition { get; set; }

        [Required]
        [StringLength(50)]
        public string WidgetID { get; set; }

        [Required]
        [StringLength(50)]
        public string FormID { get; set; }

        public int FormType { get; set; }

        [StringLength(200)]
        public string HeroLink { get; set; }

        [StringLength(200)]
        public string HeroTitle { get; set; }

        [StringLength(200)]
        public string HeroSubTitle { get; set; }

        public string CustomContent { get; set; }

        public DateTime CreationDate { get; set; }

        [StringLength(100)]
        public string ForwardToUrl { get; set; }
    }
}
