/*
 * Flat category row for display, plus a comparer that treats two rows as equal when their
 * CategoryK matches. This lets LINQ Distinct drop duplicate categories regardless of name or
 * sequence.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace PRIVEMEX.Data.Models.VG
{
    public class QuestionnaireCategoryDisplayModel
    {
        public int? Sequence { get; set; }
        public int? CategoryK { get; set; }
        public string CategoryName { get; set; }
    }
    /// <summary>
    /// Distinct column row comparer.
    /// https://www.c-sharpcorner.com/blogs/distinct-column-values-using-linq
    /// </summary>
    public class QuestionnaireCategoryDisplayModelComparer :
            IEqualityComparer<QuestionnaireCategoryDisplayModel>
    {
        public bool Equals(QuestionnaireCategoryDisplayModel x, QuestionnaireCategoryDisplayModel y)
        {
            if (x == y) return true;
            if (x == null || y == null) return false;
            // Two rows whose CategoryK are both null compare equal, since nullable equality treats
            // two nulls as equal.
            return x.CategoryK == y.CategoryK;
        }

        public int GetHashCode([DisallowNull] QuestionnaireCategoryDisplayModel x)
        {
            if (x == null) return 0;
            // The hash depends only on CategoryK, matching Equals; a null CategoryK hashes to 0,
            // the same as a null row.
            return x.CategoryK.GetHashCode();
        }
    }
}
