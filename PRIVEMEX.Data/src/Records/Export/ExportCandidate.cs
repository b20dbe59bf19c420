/*
 * Describes one candidate in one race and election for export, mixing stored values with three
 * values worked out on each read. Keys, names, party, incumbency, the nested background and the
 * link, endorsement, donation, note and questionnaire lists sit in fields behind get/set
 * properties. Rating, UrlCandidateProfile and UrlCandidateImage have no field: each read builds
 * its result from the key properties. Rating goes through LookupStatic.GetGrade and the image
 * address through CandidateModel.GetPhotoUrl. Equality, hashing and copying cover only the stored
 * fields, while ToString also prints the computed values.
 */
using PRIVEMEX.Data.Models.VG;
using PRIVEMEX.Data.Models.VgFinal;
using PRIVEMEX.Data.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace PRIVEMEX.Data.Records.Export
{
    public record ExportCandidate
    {
        private int elecK;

        private int raceK;

        private int canK;

        /// <summary>
        /// Grade key that Rating passes to LookupStatic.GetGrade. It is 0 until set.
        /// </summary>
        private int ratingK;

        private string first;

        private string last;

        private string suffix;

        private string politicalParty;

        private bool incumbent;

        private List<ExportCandidateUrlLink> links;

        private ExportCandidateBackground background;

        private List<ExportCandidateDataDetail> endorsements;

        private List<ExportCandidateDataDetail> donations;

        private List<ExportPublishedNote> informationFromOtherSources;

        private List<ExportPublishedNote> financialSourceDocuments;

        private List<ExportCandidateQuestionnaireResult> questionnaireResult;

        public int ElecK
        {
            get
            {
                return this.elecK;
            }
            set
            {
                this.elecK = value;
            }
        }

        public int RaceK
        {
            get
            {
                return this.raceK;
            }
            set
            {
                this.raceK = value;
            }
        }

        public int CanK
        {
            get
            {
                return this.canK;
            }
            set
            {
                this.canK = value;
            }
        }

        public int RatingK
        {
            get
            {
                return this.ratingK;
            }
            set
            {
                this.ratingK = value;
            }
        }

        public string First
        {
            get
            {
                return this.first;
            }
            set
            {
                this.first = value;
            }
        }

        public string Last
        {
            get
            {
                return this.last;
            }
            set
            {
                this.last = value;
            }
        }

        public string Suffix
        {
            get
            {
                return this.suffix;
            }
            set
            {
                this.suffix = value;
            }
        }

        public string PoliticalParty
        {
            get
            {
                return this.politicalParty;
            }
            set
            {
                this.politicalParty = value;
            }
        }

        public bool Incumbent
        {
            get
            {
                return this.incumbent;
            }
            set
            {
                this.incumbent = value;
            }
        }

        public List<ExportCandidateUrlLink> Links
        {
            get
            {
                return this.links;
            }
            set
            {
                this.links = value;
            }
        }

        /// <summary>
        /// Builds a new ExportRating on every read from the grade that LookupStatic.GetGrade
        /// returns for RatingK. Descriptions are taken for the en-US culture. The image address
        /// ends in Grade_ plus the grade key, so grade key 3 gives an image named Grade_3.svg.
        /// Nothing is cached, so a read after RatingK changes reflects the new grade, and ToString
        /// runs this lookup too.
        /// </summary>
        public ExportRating Rating
        {
            get
            {
                CandidateGradeModel grade = LookupStatic.GetGrade(RatingK);
                return new ExportRating
                {
                    RatingK = grade.GradeK,
                    Code = grade.Text,
                    Name = grade.EnglishMeaning,
                    Description = grade.Description("en-US"),
                    JudicialName = grade.EnglishJudicialMeaning,
                    JudicialDescription = grade.JudicialDescription("en-US"),
                    UrlImage = $"https://ballotinfo.example/images/ratings/Grade_{grade.GradeK}.svg"
                };
            }
        }

        /// <summary>
        /// Builds the profile address from the current keys in candidate, race, election order. For
        /// CanK 12, RaceK 7 and ElecK 4, the path ends in candidate/12/race/7/election/4.
        /// </summary>
        public string UrlCandidateProfile
        {
            get
            {
                return $"https://ballotinfo.example/candidate/{CanK}/race/{RaceK}/election/{ElecK}";
            }
        }

        /// <summary>
        /// Asks CandidateModel.GetPhotoUrl for the address on every read, passing only CanK, so
        /// RaceK and ElecK have no effect on it.
        /// </summary>
        public string UrlCandidateImage
        {
            get
            {
                return CandidateModel.GetPhotoUrl(CanK);
            }
        }

        public ExportCandidateBackground Background
        {
            get
            {
                return this.background;
            }
            set
            {
                this.background = value;
            }
        }

        public List<ExportCandidateDataDetail> Endorsements
        {
            get
            {
                return this.endorsements;
            }
            set
            {
                this.endorsements = value;
            }
        }

        public List<ExportCandidateDataDetail> Donations
        {
            get
            {
                return this.donations;
            }
            set
            {
                this.donations = value;
            }
        }

        public List<ExportPublishedNote> InformationFromOtherSources
        {
            get
            {
                return this.informationFromOtherSources;
            }
            set
            {
                this.informationFromOtherSources = value;
            }
        }

        public List<ExportPublishedNote> FinancialSourceDocuments
        {
            get
            {
                return this.financialSourceDocuments;
            }
            set
            {
                this.financialSourceDocuments = value;
            }
        }

        public List<ExportCandidateQuestionnaireResult> QuestionnaireResult
        {
            get
            {
                return this.questionnaireResult;
            }
            set
            {
                this.questionnaireResult = value;
            }
        }

        /// <summary>
        /// Returns the exact record type. Equals rejects instances of a derived type through it,
        /// and GetHashCode mixes it in first.
        /// </summary>
        protected virtual Type EqualityContract
        {
            get
            {
                return typeof(ExportCandidate);
            }
        }

        /// <summary>
        /// Produces ExportCandidate { ... }. The space before the closing brace depends on
        /// PrintMembers returning true.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("ExportCandidate");
            builder.Append(" { ");
            if (this.PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Appends every property, including Rating, UrlCandidateProfile and UrlCandidateImage, so
        /// printing a candidate performs the grade lookup and the photo address call.
        /// EnsureSufficientExecutionStack throws before a stack overflow if nested printing
        /// recurses deeply. Null strings and a null Background add nothing. Each List prints its
        /// type name rather than its entries, and Rating and Background print through their own
        /// ToString.
        /// </summary>
        protected virtual bool PrintMembers(StringBuilder builder)
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append("ElecK = ");
            builder.Append(this.ElecK.ToString());
            builder.Append(", RaceK = ");
            builder.Append(this.RaceK.ToString());
            builder.Append(", CanK = ");
            builder.Append(this.CanK.ToString());
            builder.Append(", RatingK = ");
            builder.Append(this.RatingK.ToString());
            builder.Append(", First = ");
            builder.Append(this.First);
            builder.Append(", Last = ");
            builder.Append(this.Last);
            builder.Append(", Suffix = ");
            builder.Append(this.Suffix);
            builder.Append(", PoliticalParty = ");
            builder.Append(this.PoliticalParty);
            builder.Append(", Incumbent = ");
            builder.Append(this.Incumbent.ToString());
            builder.Append(", Links = ");
            builder.Append(this.Links);
            builder.Append(", Rating = ");
            builder.Append(this.Rating);
            builder.Append(", UrlCandidateProfile = ");
            builder.Append(this.UrlCandidateProfile);
            builder.Append(", UrlCandidateImage = ");
            builder.Append(this.UrlCandidateImage);
            builder.Append(", Background = ");
            builder.Append(this.Background);
            builder.Append(", Endorsements = ");
            builder.Append(this.Endorsements);
            builder.Append(", Donations = ");
            builder.Append(this.Donations);
            builder.Append(", InformationFromOtherSources = ");
            builder.Append(this.InformationFromOtherSources);
            builder.Append(", FinancialSourceDocuments = ");
            builder.Append(this.FinancialSourceDocuments);
            builder.Append(", QuestionnaireResult = ");
            builder.Append(this.QuestionnaireResult);
            return true;
        }

        /// <summary>
        /// Combines the type hash with each stored field in declaration order, multiplying by
        /// -1521134295 between steps. The computed properties are left out, so the hash depends
        /// only on what the fields hold. Background hashes through its own record hashing, but each
        /// List hashes by reference, so adding entries to a list does not change the result.
        /// </summary>
        public override int GetHashCode()
        {
            return (((((((((((((((EqualityComparer<Type>.Default.GetHashCode(this.EqualityContract) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(this.elecK)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(this.raceK)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(this.canK)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(this.ratingK)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.first)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.last)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.suffix)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.politicalParty)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.incumbent)) * -1521134295 + EqualityComparer<List<ExportCandidateUrlLink>>.Default.GetHashCode(this.links)) * -1521134295 + EqualityComparer<ExportCandidateBackground>.Default.GetHashCode(this.background)) * -1521134295 + EqualityComparer<List<ExportCandidateDataDetail>>.Default.GetHashCode(this.endorsements)) * -1521134295 + EqualityComparer<List<ExportCandidateDataDetail>>.Default.GetHashCode(this.donations)) * -1521134295 + EqualityComparer<List<ExportPublishedNote>>.Default.GetHashCode(this.informationFromOtherSources)) * -1521134295 + EqualityComparer<List<ExportPublishedNote>>.Default.GetHashCode(this.financialSourceDocuments)) * -1521134295 + EqualityComparer<List<ExportCandidateQuestionnaireResult>>.Default.GetHashCode(this.questionnaireResult);
        }

        /// <summary>
        /// True for the same instance, or for a non-null other of the same runtime type whose
        /// stored fields are equal. Background compares through its own record equality. Every List
        /// compares by reference, so two candidates built separately with the same endorsements are
        /// unequal unless they share the list objects. Rating and the two addresses are not
        /// compared.
        /// </summary>
        public virtual bool Equals(ExportCandidate other)
        {
            return (object)(ExportCandidate)this == other || ((object)other != null && this.EqualityContract == other.EqualityContract && EqualityComparer<int>.Default.Equals(this.elecK, other.elecK) && EqualityComparer<int>.Default.Equals(this.raceK, other.raceK) && EqualityComparer<int>.Default.Equals(this.canK, other.canK) && EqualityComparer<int>.Default.Equals(this.ratingK, other.ratingK) && EqualityComparer<string>.Default.Equals(this.first, other.first) && EqualityComparer<string>.Default.Equals(this.last, other.last) && EqualityComparer<string>.Default.Equals(this.suffix, other.suffix) && EqualityComparer<string>.Default.Equals(this.politicalParty, other.politicalParty) && EqualityComparer<bool>.Default.Equals(this.incumbent, other.incumbent) && EqualityComparer<List<ExportCandidateUrlLink>>.Default.Equals(this.links, other.links) && EqualityComparer<ExportCandidateBackground>.Default.Equals(this.background, other.background) && EqualityComparer<List<ExportCandidateDataDetail>>.Default.Equals(this.endorsements, other.endorsements) && EqualityComparer<List<ExportCandidateDataDetail>>.Default.Equals(this.donations, other.donations) && EqualityComparer<List<ExportPublishedNote>>.Default.Equals(this.informationFromOtherSources, other.informationFromOtherSources) && EqualityComparer<List<ExportPublishedNote>>.Default.Equals(this.financialSourceDocuments, other.financialSourceDocuments) && EqualityComparer<List<ExportCandidateQuestionnaireResult>>.Default.Equals(this.questionnaireResult, other.questionnaireResult));
        }

        /// <summary>
        /// Supports with-expressions by copying every field. The copy shares Background and all
        /// lists with the original and stays equal to it until one side has a field reassigned.
        /// </summary>
        protected ExportCandidate(ExportCandidate original)
        {
            this.elecK = original.elecK;
            this.raceK = original.raceK;
            this.canK = original.canK;
            this.ratingK = original.ratingK;
            this.first = original.first;
            this.last = original.last;
            this.suffix = original.suffix;
            this.politicalParty = original.politicalParty;
            this.incumbent = original.incumbent;
            this.links = original.links;
            this.background = original.background;
            this.endorsements = original.endorsements;
            this.donations = original.donations;
            this.informationFromOtherSources = original.informationFromOtherSources;
            this.financialSourceDocuments = original.financialSourceDocuments;
            this.questionnaireResult = original.questionnaireResult;
        }

        /// <summary>
        /// Creates empty endorsement, donation, note, financial document and questionnaire lists.
        /// Links and Background stay null, and every key starts at 0.
        /// </summary>
        public ExportCandidate()
        {
            this.endorsements = new List<ExportCandidateDataDetail>();
            this.donations = new List<ExportCandidateDataDetail>();
            this.informationFromOtherSources = new List<ExportPublishedNote>();
            this.financialSourceDocuments = new List<ExportPublishedNote>();
            this.questionnaireResult = new List<ExportCandidateQuestionnaireResult>();
        }
    }
}
