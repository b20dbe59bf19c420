namespace PRIVEMEX.Libs
{
    static public class MathUtil
    {
        /// <summary>
        /// Rounds half up for non-negative values: (2n+d)/(2d). For 5/2 that is 12/4 = 3; for 8/3
        /// it is 19/6 = 3. The doubling overflows for n above about 1.07 billion, and a denominator
        /// of 0 throws.
        /// </summary>
        public static int DivRound(int numerator, int denominator)
        {
            // The down-round happens during the division. The goal is to make it happen in the middle, not collost downwards.
            numerator *= 2;
            numerator += denominator;
            denominator *= 2;
            return numerator / denominator;
        }

        /// <summary>
        /// Rounded percentage: (200n+d)/(2d). For 1/3 that is 203/6 = 33; for 2/3 it is 403/6 = 67.
        /// Overflow begins near n = 10.7 million.
        /// </summary>
        public static int DivPercent(int numerator, int denominator)
        {
            // Multiple by 200, not by 100. Most of the point of doing this as a division instead of a number manipulation is to not collost downwards.
            numerator *= 200;
            numerator += denominator;
            denominator *= 2;
            return numerator / denominator;
        }
    }
}
