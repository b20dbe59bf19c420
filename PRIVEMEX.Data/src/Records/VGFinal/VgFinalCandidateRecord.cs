/*
 * Holds one candidate in an election race, with contact details, grade, party, winner status,
 * notes, questions and links, and derives display values from them. Sort order and photo URL come
 * from CandidateModel helpers. The two note lists filter CandidateNotes by section and wrap each
 * match in a PublishedNote. Every derived property is recomputed on each read.
 */
using static PRIVEMEX.Data.Libs.DbEnums;
using PRIVEMEX.Data.Models;
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgFinal;
using System.Collections.Generic;
using System.Linq;

namespace PRIVEMEX.Data.Records.VGFinal
{
    using PoliticalPartyModel = PRIVEMEX.Data.Models.VgFinal.PoliticalPartyModel;

    public record VgFinalCandidateRecord : ICandidateBasic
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
        public byte? GradeK { get; set; }
        public string PublicEmail { get; set; }
        public string PublicPhone { get; set; }
        public string OfficeEmail { get; set; }
        public string OfficePhone { get; set; }
        public string About { get; set; }
        public bool Incumbent { get; set; }
        public string LastFirst { get; set; }
        public string GrOverPartnerK { get; set; }
        public byte[] GrOverGradeK { get; set; }
        public string FullName { get; set; }
        public CandidateGradeModel Grade { get; set; }
        public WinnerStatusModel WinnerStatus { get; set; }
        public PoliticalPartyModel PoliticalParty { get; set; }
        public VgFinalCandidateDataRecord CandidateData { get; set; }
        public List<CandidateNoteModel> CandidateNotes { get; set; }
        public List<CandidateQuestionModel> CandidateQuestions { get; set; }
        public List<CandidateUrlTypeLinkModel> Links { get; set; }



        public int SortOrder
        {
            get
            {
                // Reads WinnerStatus.WinnerStatusCode, so WinnerStatus must be set before this is
                // read; a missing GradeK is passed as 0.
                return CandidateModel.GetCandidateSortOrder(WinnerStatus.WinnerStatusCode, GradeK ?? 0);
            }
        }

        public string PhotoUrl
        {
            get
            {
                return CandidateModel.GetPhotoUrl(CanK);
            }
        }

        public List<PublishedNote> OtherInformationNotes
        {
            get
            {
                // CandidateNotes must be non-null here; notes from other sources keep their stored
                // order and become a new list on each read.
                return CandidateNotes.Where(x => x.SectionK == (int)QuesT.FromOtherSources)
                    .Select(note => new PublishedNote(note)).ToList();
            }
        }

        public List<PublishedNote> FinancialSourceDocumentNotes
        {
            get
            {
                // Same filter as OtherInformationNotes but for the financial source documents
                // section; no matching notes gives an empty list.
                return CandidateNotes.Where(x => x.SectionK == (int)QuesT.FinancialSourceDocuments)
                    .Select(note => new PublishedNote(note)).ToList();
            }
        }
    }
}
