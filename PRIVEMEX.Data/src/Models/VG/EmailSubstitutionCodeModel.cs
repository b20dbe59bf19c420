/*
 * Holds one email substitution code with its type, the property it fills, its text and its type
 * model.
 */
namespace PRIVEMEX.Data.Models.VG {
    public class EmailSubstitutionCodeModel {

        public static char[] SUBS_CODE_CHARS = new char[] { '[', ']' };

        public string CodeK { get; set; }
        /// <summary>
        /// Trim strips every leading and trailing bracket, so "[[FirstName]]" displays as
        /// "FirstName"; inner brackets stay.
        /// </summary>
        public string CodeKDisplay
        {
            get
            {
                return this.CodeK.Trim(SUBS_CODE_CHARS);
            }
        }
        public string TypeK { get; set; }


        public string PropertyName { get; set; }
        public string Text { get; set; }


        public EmailSubstitutionTypeModel EmailSubstitutionType { get; set; }
    }
}
