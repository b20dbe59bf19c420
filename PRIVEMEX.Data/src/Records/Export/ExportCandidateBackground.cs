/*
 * Groups a candidate's background for export: education, vocations, affiliated organizations, and
 * political offices sought and held, keyed by CanK. Each list is a mutable field behind a get/set
 * property. The parameterless constructor gives each list an empty instance, so callers can add
 * entries without a null check. Record equality, hashing and copying run over the fields. Because
 * List has no value equality, two backgrounds' lists count as equal only when they are the same
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace PRIVEMEX.Data.Records.Export
{
    public record ExportCandidateBackground
    {
        private int canK;

        private List<ExportCandidateEducation> education;

        private List<ExportCandidateVocation> vocation;

        /// <summary>
        /// Exposed through the property AffliatedOrganizations, and ToString prints that same name.
        /// </summary>
        private List<ExportCandidateAffilOrg> affiliatedOrganizations;

        /// <summary>
        /// This list and the next share the ExportCandidatePoliticalOffice type. Only the field an
        /// entry sits in decides whether it counts as sought or held.
        /// </summary>
        private List<ExportCandidatePoliticalOffice> politicalOfficesSought;

        private List<ExportCandidatePoliticalOffice> politicalOfficesHeld;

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

        public List<ExportCandidateEducation> Education
        {
            get
            {
                return this.education;
            }
            set
            {
                this.education = value;
            }
        }

        public List<ExportCandidateVocation> Vocation
        {
            get
            {
                return this.vocation;
            }
            set
            {
                this.vocation = value;
            }
        }

        public List<ExportCandidateAffilOrg> AffliatedOrganizations
        {
            get
            {
                return this.affiliatedOrganizations;
            }
            set
            {
                this.affiliatedOrganizations = value;
            }
        }

        public List<ExportCandidatePoliticalOffice> PoliticalOfficesSought
        {
            get
            {
                return this.politicalOfficesSought;
            }
            set
            {
                this.politicalOfficesSought = value;
            }
        }

        public List<ExportCandidatePoliticalOffice> PoliticalOfficesHeld
        {
            get
            {
                return this.politicalOfficesHeld;
            }
            set
            {
                this.politicalOfficesHeld = value;
            }
        }

        /// <summary>
        /// Equals compares this, so only backgrounds of the same runtime type can be equal.
        /// </summary>
        protected virtual Type EqualityContract
        {
            get
            {
                return typeof(ExportCandidateBackground);
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("ExportCandidateBackground");
            builder.Append(" { ");
            if (this.PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Prints CanK and each list. A List prints its type name, not its entries, so this text
        /// does not show what the background contains. EnsureSufficientExecutionStack throws before
        /// deep recursion exhausts the stack.
        /// </summary>
        protected virtual bool PrintMembers(StringBuilder builder)
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append("CanK = ");
            builder.Append(this.CanK.ToString());
            builder.Append(", Education = ");
            builder.Append(this.Education);
            builder.Append(", Vocation = ");
            builder.Append(this.Vocation);
            builder.Append(", AffliatedOrganizations = ");
            builder.Append(this.AffliatedOrganizations);
            builder.Append(", PoliticalOfficesSought = ");
            builder.Append(this.PoliticalOfficesSought);
            builder.Append(", PoliticalOfficesHeld = ");
            builder.Append(this.PoliticalOfficesHeld);
            return true;
        }

        /// <summary>
        /// Type hash first, then CanK and each list in declaration order, multiplying by
        /// -1521134295 between steps. Each list hashes by reference, so adding or removing entries
        /// leaves the hash unchanged while the same list objects are held.
        /// </summary>
        public override int GetHashCode()
        {
            return (((((EqualityComparer<Type>.Default.GetHashCode(this.EqualityContract) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(this.canK)) * -1521134295 + EqualityComparer<List<ExportCandidateEducation>>.Default.GetHashCode(this.education)) * -1521134295 + EqualityComparer<List<ExportCandidateVocation>>.Default.GetHashCode(this.vocation)) * -1521134295 + EqualityComparer<List<ExportCandidateAffilOrg>>.Default.GetHashCode(this.affiliatedOrganizations)) * -1521134295 + EqualityComparer<List<ExportCandidatePoliticalOffice>>.Default.GetHashCode(this.politicalOfficesSought)) * -1521134295 + EqualityComparer<List<ExportCandidatePoliticalOffice>>.Default.GetHashCode(this.politicalOfficesHeld);
        }

        /// <summary>
        /// For example, two backgrounds with CanK 9 and separately created empty lists are unequal.
        /// A with-copy of one of them equals it, because the lists are the same objects.
        /// </summary>
        public virtual bool Equals(ExportCandidateBackground other)
        {
            return (object)(ExportCandidateBackground)this == other || ((object)other != null && this.EqualityContract == other.EqualityContract && EqualityComparer<int>.Default.Equals(this.canK, other.canK) && EqualityComparer<List<ExportCandidateEducation>>.Default.Equals(this.education, other.education) && EqualityComparer<List<ExportCandidateVocation>>.Default.Equals(this.vocation, other.vocation) && EqualityComparer<List<ExportCandidateAffilOrg>>.Default.Equals(this.affiliatedOrganizations, other.affiliatedOrganizations) && EqualityComparer<List<ExportCandidatePoliticalOffice>>.Default.Equals(this.politicalOfficesSought, other.politicalOfficesSought) && EqualityComparer<List<ExportCandidatePoliticalOffice>>.Default.Equals(this.politicalOfficesHeld, other.politicalOfficesHeld));
        }

        /// <summary>
        /// Copies references only, so the copy and the original share all five lists, and an entry
        /// added through one appears in the other.
        /// </summary>
        protected ExportCandidateBackground(ExportCandidateBackground original)
        {
            this.canK = original.canK;
            this.education = original.education;
            this.vocation = original.vocation;
            this.affiliatedOrganizations = original.affiliatedOrganizations;
            this.politicalOfficesSought = original.politicalOfficesSought;
            this.politicalOfficesHeld = original.politicalOfficesHeld;
        }

        /// <summary>
        /// CanK stays 0 until set.
        /// </summary>
        public ExportCandidateBackground()
        {
            this.education = new List<ExportCandidateEducation>();
            this.vocation = new List<ExportCandidateVocation>();
            this.affiliatedOrganizations = new List<ExportCandidateAffilOrg>();
            this.politicalOfficesSought = new List<ExportCandidatePoliticalOffice>();
            this.politicalOfficesHeld = new List<ExportCandidatePoliticalOffice>();
        }
    }
}
