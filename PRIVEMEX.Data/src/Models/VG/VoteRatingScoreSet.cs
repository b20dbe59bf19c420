/*
 * Turns one entered rating into a percent, a conservative-adjusted percent and display text. The
 * input is either a typed percent string or a grade row. Both methods set Pct first and then
 * derive CsrvPct from the organization weight: 1 copies Pct, 0 clears it, and -1 stores 100 minus
 * Pct.
 */
using System;

namespace PRIVEMEX.Data.Models.VG
{
    public class VoteRatingScoreSet
    {
        public static readonly string CumulativeAbbr = "(cum.)";
        private static readonly byte LiberalScoreAdjustment = 100;

        public byte? Pct = null;
        public byte? CsrvPct = null;
        public string Show = "";

        public bool GetFromPercentValue(string newValue, int orgWeightK)
        {
            // Everything from the first % onward is cut and the rest is trimmed. So "85 %" parses
            // as 85 and Show becomes "85%", and with weight -1 CsrvPct becomes 15.
            var percentIndex = newValue.IndexOf('%');
            if (percentIndex >= 0)
                newValue = newValue.Substring(0, percentIndex).Trim();

            try
            {
                Pct = Convert.ToByte(newValue);
            }
            catch (Exception)
            {
                // On a parse failure, such as "abc" or "300" (which is outside the byte range),
                // false is returned. All three fields keep their earlier values.
                return false;
            }
            
            switch (orgWeightK)
            {
                case 1:
                    CsrvPct = Pct;
                    break;
                case 0:
                    CsrvPct = null;
                    break;
                case -1:
                    CsrvPct = (byte)(100 - Pct);
                    break;
                default:
                    // The weight check runs after Pct is set, so an invalid weight throws with Pct
                    // already changed.
                    throw new Exception("Invalid WeightK = " + orgWeightK);
            }

            Show = Pct.ToString() + "%";
            return true;
        }

        public bool GetFromLetterGrade(VoteRatingGradeModel grade, int orgWeightK)
        {
            if (grade == null) 
                return false;

            Pct = grade.VRatingGradeK;

            switch (orgWeightK)
            {
                case 1:
                    CsrvPct = Pct;
                    break;
                case 0:
                    CsrvPct = null;
                    break;
                case -1:
                    // For example, a grade key of 90 with weight -1 gives CsrvPct 10. A null grade
                    // returns false earlier and changes no field.
                    CsrvPct = (byte)(LiberalScoreAdjustment - Pct);
                    break;
                default:
                    throw new Exception("Invalid WeightK = " + orgWeightK);
            }

            Show = grade.Text ?? "";
            return true;
        }
    }
}
