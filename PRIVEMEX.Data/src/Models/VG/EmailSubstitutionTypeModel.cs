namespace PRIVEMEX.Data.Models.VG {
    /// <summary>
    /// Substitution type lookup.
    /// </summary>
    public class EmailSubstitutionTypeModel {
        public string TypeK { get; set; }
        public string Text { get; set; }
    }
}
