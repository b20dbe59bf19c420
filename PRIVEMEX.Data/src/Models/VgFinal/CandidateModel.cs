/*
 * Holds a candidate in a race with name, contact, status and grade fields, plus links to grade,
 * party, race, data, notes, questions and web links. It derives a display sort key from winner
 * status and grade, a photo URL from the candidate key, and note lists filtered by section. It
 * also decides whether a details link should appear. The static helpers take plain values, so they
 * work without a CandidateModel instance.
 */
using System.ComponentModel.DataAnnotations;
using PRIVEMEX.Data.Interfaces.VgFinal;
using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Records.VGFinal;
using GradeEnum = PRIVEMEX.Data.Libs.DbEnums.Grade;

namespace PRIVEMEX.Data.Models.VgFinal
{
    public class CandidateModel : ICandidateBasic
    {
        public int ElecK { get; set; }

        public int RaceK { get; set; }

        public string PrimaryPartyK { get; set; }

        public int CanK { get; set; }

        public string PartyK { get; set; }

        public string Title { get; set; }

        public string First { get; set; }

        public string Last { get; set; }

        public string Suffix { get; set; }

        public int? GradeK { get; set; }

        public string PublicEmail { get; set; }

        public string PublicPhone { get; set; }

        public string OfficeEmail { get; set; }

        public string OfficePhone { get; set; }

        public string About { get; set; }

        public bool Incumbent { get; set; }

        public string WinnerStatusCode { get; set; }

        public string LastFirst { get; set; }

        public string GrOverPartnerK { get; set; }

        public byte[] GrOverGradeK { get; set; }

        public string FullName { get; set; }

        /// <summary>
        /// Nullable so that model validation can report a missing value under Required.
        /// </summary>
        [Required]
        public bool? IsPrimaryCandidate { get; set; }

        public int? RunningMateCanK { get; set; }

        public CandidateGradeModel Grade { get; set; }

        public CandidateGradeModel DisplayGrade { get; set; }

        public WinnerStatusModel WinnerStatus { get; set; }

        public PoliticalPartyModel PoliticalParty { get; set; }

        public RaceModel? Race { get; set; }

        public CandidateDataModel CandidateData { get; set; }

        public List<CandidateNoteModel> CandidateNotes { get; set; } = new List<CandidateNoteModel>();

        public List<CandidateQuestionModel> CandidateQuestions { get; set; } = new List<CandidateQuestionModel>();

        public List<CandidateUrlTypeLinkModel> Links { get; set; } = new List<CandidateUrlTypeLinkModel>();

        public int SortOrder => GetCandidateSortOrder(WinnerStatusCode, GradeK ?? 0);

        /// <summary>
        /// Winner status sets the tens and grade sets the units. "W" with any rated grade gives
        /// 1*10+1 = 11, and "D" with NoGrade gives 5*10+9 = 59. Blank and single-space status share
        /// 3; null or any other code falls to 99, giving 990 plus the grade part.
        /// </summary>
        public static int GetCandidateSortOrder(string winnerStatusCode, int gradeK)
        {
            var gradeOrderPart = winnerStatusCode switch
            {
                "W" => 1,
                "R" => 2,
                " " => 3,
                "" => 3,
                "N" => 4,
                "D" => 5,
                _ => 99
            } * 10;

            // All rated grades score 1, so placeholder grades sort after them within the same
            // status.
            var gradeSortPart = gradeK switch
            {
                (int)GradeEnum.NoGrade => 9,
                (int)GradeEnum.EvaluationInProgress => 8,
                (int)GradeEnum.NotEvaluated => 7,
                (int)GradeEnum.InsufficientInformation => 6,
                _ => 1
            };
            return gradeOrderPart + gradeSortPart;
        }

        public string PhotoUrl => GetPhotoUrl(CanK);

        /// <summary>
        /// The key is zero-padded to six digits, so 42 becomes 000042, and SitePrefix is placed
        /// before the host name.
        /// </summary>
        public static string GetPhotoUrl(int canK)
        {
            return $"https://{SystemUtil.SitePrefix}images.candidate-photos.example/candidates/{canK:D6}.jpg";
        }

        /// <summary>
        /// A null SectionK counts as 0 and is left out. Each read builds a new list of
        /// PublishedNote wrappers. The next property does the same for section 13.
        /// </summary>
        public List<PublishedNote> OtherInformationNotes => CandidateNotes.Where(x => x.SectionK.GetValueOrDefault() == 9).Select(note => new PublishedNote(note)).ToList();

        public List<PublishedNote> FinancialSourceDocumentNotes => CandidateNotes.Where(x => x.SectionK.GetValueOrDefault() == 13).Select(note => new PublishedNote(note)).ToList();

        /// <summary>
        /// GradeK and Race must be non-null, since GradeK.Value and Race.Election are read
        /// directly.
        /// </summary>
        public bool ShouldShowDetailsLink => GetShouldShowDetailsLink(GradeK.Value, Race, Race.Election);

        public static bool GetShouldShowDetailsLink(int gradeK, PriveMexFinalRaceRecord race, PriveMexFinalElectionRecord election)
        {
            // Graded outcomes and placeholder states such as InsufficientInformation show the
            // link. NotEvaluated shows it only for elections after a fixed cutoff day, and
            // anything else, including NoGrade, does not. The judicial-rating check below runs
            // last and can only turn false into true.
            var returnValue = (GradeEnum) gradeK switch
            {
                GradeEnum.FarLeft
                    or GradeEnum.VerifiedLiberal
                    or GradeEnum.Liberal
                    or GradeEnum.LiberalConditional
                    or GradeEnum.LeansLiberal
                    or GradeEnum.Moderate
                    or GradeEnum.LeansConservative
                    or GradeEnum.ConservativeConditional
                    or GradeEnum.Conservative
                    or GradeEnum.VerifiedConservative
                    or GradeEnum.FarRight
                    or GradeEnum.Unclassifiable
                    or GradeEnum.InsufficientInformation
                    or GradeEnum.EvaluationInProgress => true,
                GradeEnum.NotEvaluated => election.ElecDay > new DateTime(2021, 8, 1),
                _ => false
            };

            // if the race has judicial rating, return true so the candidate profile link will be shown
            if (race.DisplayJudicialRating)
            {
                returnValue = true;
            }

            return returnValue;
        }
    }
}
