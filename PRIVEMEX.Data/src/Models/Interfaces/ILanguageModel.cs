/*
 * Contract with one culture string and two integer keys, all settable.
 */
using System;

namespace PRIVEMEX.Data.Models.Interfaces
{
    public interface ILanguageModel
    {
        public string CultureInfoK { get; set; }
        public Int32 TranslatableTableK { get; set; }
        public Int32 ObjectIntK { get; set; }

    }
}
