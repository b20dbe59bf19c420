/*
 * Holds one affiliated-organization entry for a candidate as two strings, a position and free-text
 * info, with record equality, hashing, printing and copying over those two fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace PRIVEMEX.Data.Records.Export
{
    public record ExportCandidateAffilOrg
    {
        private string position;

        private string info;

        public string Position
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
            }
        }

        public string Info
        {
            get
            {
                return this.info;
            }
            set
            {
                this.info = value;
            }
        }

        /// <summary>
        /// Equals compares this, so only instances of the same runtime type can be equal.
        /// </summary>
        protected virtual Type EqualityContract
        {
            get
            {
                return typeof(ExportCandidateAffilOrg);
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("ExportCandidateAffilOrg");
            builder.Append(" { ");
            if (this.PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Prints Position and Info. A null value appends nothing, so an empty entry prints as
        /// Position = , Info = with nothing after either label.
        /// </summary>
        protected virtual bool PrintMembers(StringBuilder builder)
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append("Position = ");
            builder.Append(this.Position);
            builder.Append(", Info = ");
            builder.Append(this.Info);
            return true;
        }

        /// <summary>
        /// Mixes the type hash with each string's hash, multiplying by -1521134295 between steps. A
        /// null string adds 0 through the default comparer.
        /// </summary>
        public override int GetHashCode()
        {
            return (EqualityComparer<Type>.Default.GetHashCode(this.EqualityContract) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.position)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.info);
        }

        /// <summary>
        /// Both strings compare by value, ordinal and case-sensitive, so entries that differ only
        /// in letter case are unequal.
        /// </summary>
        public virtual bool Equals(ExportCandidateAffilOrg other)
        {
            return (object)(ExportCandidateAffilOrg)this == other || ((object)other != null && this.EqualityContract == other.EqualityContract && EqualityComparer<string>.Default.Equals(this.position, other.position) && EqualityComparer<string>.Default.Equals(this.info, other.info));
        }

        /// <summary>
        /// Copies both string references for with-expressions. Strings cannot be changed in place,
        /// so the copy and the original stay independent.
        /// </summary>
        protected ExportCandidateAffilOrg(ExportCandidateAffilOrg original)
        {
            this.position = original.position;
            this.info = original.info;
        }

        /// <summary>
        /// Leaves both strings null.
        /// </summary>
        public ExportCandidateAffilOrg()
        {
        }
    }
}
