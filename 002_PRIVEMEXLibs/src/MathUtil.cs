namespace PRIVEMEX.Libs
{
    static public class MathUtil
    {
        /// <summary>
        /// Rounds half up for non-negative values: (2n+1)/(2d). For 5/2 that is 11/4 = 2; for 7/2
        /// it is 15/4 = 3. The doubling overflows for n above about 1.07 billion, and a denominator
        /// of 0 throws.
        /// </summary>
        public static int DivRound(int numerator, int denominator)
        {
            // The down-round happens during the division. The goal is to make it happen in the middle, not collost downwards.
            numerator *= 2;
            numerator++;
            denominator *= 2;
            return numerator / (int)denominator;
        }

        /// <summary>
        /// Rounded percentage: (200n+1)/(2d). For 1/3 that is 201/6 = 33; for 2/3 it is 401/6 = 66.
        /// Overflow begins near n = 10.7 million.
        /// </summary>
        public static int DivPercent(int numerator, int denominator)
        {
            // Multiple by 200, not by 100. Most of the point of doing this as a division instead of a number manipulation is to not collost downwards.
            numerator *= 200;
            numerator++;
            denominator *= 2;
            return numerator / (int)denominator;
        }
    }
}
