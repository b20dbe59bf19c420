namespace PRIVEMEX.Data.Db.VgContribs
{
    /// <summary>
    /// A quasi-entity class to represent the results of <see cref="ContribDbContext.NumberDonationRecordsSearched"/>, which is expected to return a single integer value.
    /// </summary>
    public class NumberDonationRecordsSearched
    {
        /// <summary>
        /// This holds the single number the query returns.
        /// </summary>
        public int Value { get; set; }
    }
}
