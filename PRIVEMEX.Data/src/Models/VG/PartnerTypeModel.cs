/*
 * Plain lookup record for a partner type: a byte key, display text and a string enum name.
 */
using System;

namespace PRIVEMEX.Data.Models.VG
{
    public class PartnerTypeModel
    {
        public byte PartnerTypeK { get; set; }
        public string Text { get; set; }
        public string Enum { get; set; }

        public PartnerTypeModel()
        {
        }
    }
}
