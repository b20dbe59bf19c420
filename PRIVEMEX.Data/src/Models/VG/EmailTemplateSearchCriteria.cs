/*
 * Holds the filters for an email template search; ClearValues empties the text and category
 * filters and hides inactive templates.
 */
namespace PRIVEMEX.Data.Models.VG {
    public class EmailTemplateSearchCriteria {
        public string TemplateName { get; set; }
        public string EmailSubject { get; set; }
        public bool ShowInactive { get; set; }
        public string EmailCatK { get; set; }



        public void ClearValues() {
            this.TemplateName = "";
            this.EmailSubject = "";
            this.ShowInactive = false;
            this.EmailCatK = "";
        }

    }
}
