/*
 * Record for one question with its category, answer and supporting text, plus published notes.
 */
using System.Collections.Generic;

namespace PRIVEMEX.Data.Records.Export
{
    public record ExportCandidateQuestionnaireResult
    {       
        public string Question { get; set; }
        public string Category { get; set; }
        public string Answer { get; set; }
        public string Note { get; set; }
        public string Sources { get; set; }
        public string Annotation { get; set; }
        /// <summary>
        /// Starts empty so notes can be added without a null check; record equality compares this
        /// list by reference.
        /// </summary>
        public List<ExportPublishedNote> Notes { get; set; } = new List<ExportPublishedNote>();
    }
}
