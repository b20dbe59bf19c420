/*
 * Carries one published question with its answer, annotation, category, icon and notes. The notes
 * arrive as a JSON string in NotesJson.
 */
using PRIVEMEX.Data.Models.VG;

namespace PRIVEMEX.Data.Models.VgFinal
{
    public class PublishedQuestionnaireQuestionAnswerModel
    {

        public int CategoryK { get; set; }
        public QuestionnaireCategoryModel? Category { get; set; } = null!;
        public string? Question { get; set; } = null!;
        public string? Answer { get; set; } = null!;
        public string? Annotation { get; set; } = null!;

        public string? AnswerIndex { get; set; } = null!;

        public string? UpDownNoneIcon { get; set; } = null!;
        public string? Note { get; set; } = null!;
        public string? Sources { get; set; } = null!;
        public string? NotesJson { get; set; } = null!;

        /// <summary>
        /// Parses NotesJson through PublishedNotes on every read and returns a new list sorted by
        /// SortOrder from highest to lowest. Changes made to the returned list are therefore not
        /// kept between reads.
        /// </summary>
        public List<PublishedNote> PublishedNotes
        {
            get =>
                new PublishedNotes(NotesJson).ToList()
                .OrderByDescending(x => x.SortOrder).ToList();
        }

        public string? mDisclaimerChar { get; set; }
    }
}
