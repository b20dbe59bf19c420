using AutoMapper;
using PRIVEMEX.Data.Db.VgFinal;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Libs.Extensions;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgFinal;
using PRIVEMEX.Data.Records.Export;
using PRIVEMEX.Data.Records.VGFinal;
using PRIVEMEX.Data.Services;

namespace PRIVEMEX.Data.MappingProfiles;

public partial class VgFinalProfile : Profile
{
    /// <summary>
    /// Blank and whitespace-only segments are dropped, so "a\r\r b\r" counts 2.
    /// </summary>
    private static int ComputeCount(string value, char delimeter = '\r') => value.IsNullOrEmpty() ? 0 : value.Split(delimeter).ToList().Where(s => !string.IsNullOrWhiteSpace(s)).ToList().Count();

    private static bool CandidateHasQuestionnaire(CanF can)
    {
        if (can.CanQuestFs.Any(x => x.CanQuestLs.Any(a => !a.Answer.IsNullOrEmpty()))) return true;
        // When CanDataF is null the comparison is false, so it falls through to a null split and
        // returns false.
        if (can.CanDataF?.SurvAns?.Length < 1) return false;
        var surveyAnswers = can.CanDataF?.SurvAns?.Split('\r');
        if (surveyAnswers is not null)
        {
            foreach (var row in surveyAnswers)
            {
                // A row containing "did not answer" in any letter case is skipped, so only rows
                // without that phrase count as answers.
                if (row.Contains("did not answer", StringComparison.OrdinalIgnoreCase)) continue;
                return true;
            }
        }

        return false;
    }

    private static CandidateGradeModel GetDisplayGrade(CanF can)
    {
        var grade = LookupStatic.GetGrade((int)DbEnums.Grade.EvaluationInProgress);
        var election = can.RaceF?.ElecKNavigation;
        if (election == null) return grade;
        // The stored grade shows only for "--" state, publish type 30 or office level 5; otherwise
        // grade 255 stays.
        if (election.StateK == "--" || election.ElecPublishTypeK.GetValueOrDefault() == (int)DbEnums.ElecPublishType.CanRating || can.RaceF.OfficeLevelK == (int)DbEnums.OfficeLevel.USPresident)
            grade = LookupStatic.GetGrade(can.GradeK.Value);

        return grade;
    }

    /// <summary>
    /// Keeps only the links whose URL type is active; the UrlTypeKNavigation must be loaded, or the
    /// link is left out.
    /// </summary>
    private static List<CanUrlTypeFR> LimitCanUrlTypeToActive(ICollection<CanUrlTypeFR> links) => links.Where(x => x.UrlTypeKNavigation?.IsActive == true).ToList();

    /// <summary>
    /// A grade stored as text, such as "40", gives its number; blank or non-numeric text gives null.
    /// </summary>
    private static int? ConvertStringGradeToInt(string grade) => int.TryParse(grade, out var gradeK) ? gradeK : null;

    /// <summary>
    /// A link is a ZaldaVia link when its address names zaldavia, in any letter case.
    /// </summary>
    private static bool IsZaldaViaUrlType(CanUrlTypeFR link) => link.Text?.Contains("zaldavia", StringComparison.OrdinalIgnoreCase) == true;
}
