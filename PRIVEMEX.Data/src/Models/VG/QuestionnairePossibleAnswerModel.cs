namespace PRIVEMEX.Data.Models.VG
{
    /// <summary>
    /// A possible answer for a questionnaire
    /// </summary>
    public class QuestionnairePossibleAnswerModel
    {
        public int IndexID { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Formatted with non-breaking spaces
        /// </summary>
        public string Html { get => "&nbsp;" + Text.Replace(" ", "&nbsp;"); }
        public bool IsSelected { get; set; }
    }
}
