using System;

namespace PRIVEMEX.Data.Models.VG
{
    /// <summary>
    /// Model for showing tabs when editing a questionniare
    /// </summary>
    public class QuestionnaireTabItem
    {
        /// <summary>
        /// Tabs are ordered by SortOrder; Content holds the component type to render.
        /// </summary>
        public int SortOrder { get; set; }
        public string Title { get; set; }
        public Type Content { get; set; }
    }
}
