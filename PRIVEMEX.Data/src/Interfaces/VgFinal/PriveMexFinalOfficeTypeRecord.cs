namespace PRIVEMEX.Data.Interfaces.VgFinal
{
    /// <summary>
    /// Contract for an office type record. Comments give the backing OfficeType columns, so widths
    /// and nullability here should match them.
    /// </summary>
    public interface PriveMexFinalOfficeTypeRecord
    {
        /// <summary>
        /// VG_OfficeType primary key
        /// </summary>
        int OfficeTypeK { get; set; }

        /// <summary>
        /// OfficeType.Text [nvarchar](200) NOT NULL,
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// OfficeType.OfficeTypeCode [nvarchar](1) NOT NULL,
        /// </summary>
        string OfficeTypeCode { get; set; }

        /// <summary>
        /// Indicates the lowest level of government for which this office type is valid.
        /// Ex: for a Mayor office type, this property will contain the integer value representing the Municipal level 
        /// of government.  Not all government levels defined in the VG_OfficeLevel table are valid office levels.
        /// 
        /// OfficeType.OfficeLevelK
        /// </summary>
        byte? OfficeLevelK { get; set; }

        /// <summary>
        /// OfficeType.ForPropositions [bit] NOT NULL,
        /// </summary>
        bool ForPropositions { get; set; }

        /// <summary>
        /// OfficeType.IsJudicial [bit] NOT NULL,
        /// </summary>
        bool IsJudicial { get; set; }

        /// <summary>
        /// Used to define if this office type is considered a school office.
        /// [OfficeType].[IsSchool] [bit] NOT NULL,
        /// </summary>
        bool IsSchool { get; set; }
    }
}
