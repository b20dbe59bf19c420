namespace PRIVEMEX.Data.Models
{
    //***Easy to get fooled, contactid tables, constants, and db enumerations have top priority
    //*** so these should not be used unless there is no other option!
    public static class ContactFieldNames
    {
        /// <summary>
        /// These values are field-name keys matched by exact string, so renaming a constant's value
        /// breaks lookups of existing data.
        /// </summary>
        public const string ContactNameTitle = "ContactNameTitle";
        public const string PhoneToUse = "PhoneToUse";
        public const string EmailDupNotices = "EmailDupNotices";
        public const string PhonePermanent = "PhonePermanent";
        public const string EmailPermanent = "EmailPermanent";
        public const string Address = "Address";
        public const string City = "City";
        public const string Zip = "Zip";
        public const string OtherInformation = "OtherInformation";
    }
}
