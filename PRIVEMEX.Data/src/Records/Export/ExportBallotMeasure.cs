/*
 * Holds one ballot measure for export: its keys, name, ballot text, plain-language meaning, the
 * words for a yes and a no vote, and attached notes. Every value sits in a private field behind a
 * plain get/set property, so instances can be changed after construction. Equality, hashing,
 * printing and copying follow C# record rules over those fields. EqualityContract keeps instances
 * of different runtime types unequal even when their fields match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace PRIVEMEX.Data.Records.Export
{
    public record ExportBallotMeasure
    {
        private int ballotMeasureK;

        private int elecK;

        private string name;

        private string ballotLanguage;

        private string whatItMeans;

        private string termForAccept;

        private string termForReject;

        private List<ExportPublishedNote> notes;

        public int BallotMeasureK
        {
            get
            {
                return this.ballotMeasureK;
            }
            set
            {
                this.ballotMeasureK = value;
            }
        }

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

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string BallotLanguage
        {
            get
            {
                return this.ballotLanguage;
            }
            set
            {
                this.ballotLanguage = value;
            }
        }

        public string WhatItMeans
        {
            get
            {
                return this.whatItMeans;
            }
            set
            {
                this.whatItMeans = value;
            }
        }

        public string TermForAccept
        {
            get
            {
                return this.termForAccept;
            }
            set
            {
                this.termForAccept = value;
            }
        }

        public string TermForReject
        {
            get
            {
                return this.termForReject;
            }
            set
            {
                this.termForReject = value;
            }
        }

        public List<ExportPublishedNote> Notes
        {
            get
            {
                return this.notes;
            }
            set
            {
                this.notes = value;
            }
        }

        /// <summary>
        /// Returns the exact record type. Equals compares it, so a derived record never equals a
        /// base one with the same fields, and GetHashCode mixes it in first.
        /// </summary>
        protected virtual Type EqualityContract
        {
            get
            {
                return typeof(ExportBallotMeasure);
            }
        }

        /// <summary>
        /// Produces text like ExportBallotMeasure { BallotMeasureK = 5, ElecK = 2, Name = ...,
        /// Notes = ... }. The space before the closing brace is added only because PrintMembers
        /// returns true to say it wrote members.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("ExportBallotMeasure");
            builder.Append(" { ");
            if (this.PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Writes each property as Name = value, separated by commas.
        /// EnsureSufficientExecutionStack throws before the stack runs out if nested printing
        /// recurses deeply. A null string appends nothing, and Notes prints the list's type name
        /// rather than the notes it holds.
        /// </summary>
        protected virtual bool PrintMembers(StringBuilder builder)
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append("BallotMeasureK = ");
            builder.Append(this.BallotMeasureK.ToString());
            builder.Append(", ElecK = ");
            builder.Append(this.ElecK.ToString());
            builder.Append(", Name = ");
            builder.Append(this.Name);
            builder.Append(", BallotLanguage = ");
            builder.Append(this.BallotLanguage);
            builder.Append(", WhatItMeans = ");
            builder.Append(this.WhatItMeans);
            builder.Append(", TermForAccept = ");
            builder.Append(this.TermForAccept);
            builder.Append(", TermForReject = ");
            builder.Append(this.TermForReject);
            builder.Append(", Notes = ");
            builder.Append(this.Notes);
            return true;
        }

        /// <summary>
        /// Starts from the type's hash, then for each field in declaration order multiplies by
        /// -1521134295 and adds that field's hash. The notes list adds its reference hash, so
        /// adding a note leaves the hash unchanged. Keep the fields here matching those in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return (((((((EqualityComparer<Type>.Default.GetHashCode(this.EqualityContract) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(this.ballotMeasureK)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(this.elecK)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.name)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ballotLanguage)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.whatItMeans)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.termForAccept)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.termForReject)) * -1521134295 + EqualityComparer<List<ExportPublishedNote>>.Default.GetHashCode(this.notes);
        }

        /// <summary>
        /// True for the same instance. Otherwise it needs a non-null other of the same runtime type
        /// with equal fields. Strings compare by value, but notes compare by reference: two
        /// measures holding separate lists of the same notes are unequal, while a copy that shares
        /// the list is equal.
        /// </summary>
        public virtual bool Equals(ExportBallotMeasure other)
        {
            return (object)(ExportBallotMeasure)this == other || ((object)other != null && this.EqualityContract == other.EqualityContract && EqualityComparer<int>.Default.Equals(this.ballotMeasureK, other.ballotMeasureK) && EqualityComparer<int>.Default.Equals(this.elecK, other.elecK) && EqualityComparer<string>.Default.Equals(this.name, other.name) && EqualityComparer<string>.Default.Equals(this.ballotLanguage, other.ballotLanguage) && EqualityComparer<string>.Default.Equals(this.whatItMeans, other.whatItMeans) && EqualityComparer<string>.Default.Equals(this.termForAccept, other.termForAccept) && EqualityComparer<string>.Default.Equals(this.termForReject, other.termForReject) && EqualityComparer<List<ExportPublishedNote>>.Default.Equals(this.notes, other.notes));
        }

        /// <summary>
        /// Used by with-expressions. It copies each field one to one, so the copy points at the
        /// same notes list, and changes to that list show through both instances.
        /// </summary>
        protected ExportBallotMeasure(ExportBallotMeasure original)
        {
            this.ballotMeasureK = original.ballotMeasureK;
            this.elecK = original.elecK;
            this.name = original.name;
            this.ballotLanguage = original.ballotLanguage;
            this.whatItMeans = original.whatItMeans;
            this.termForAccept = original.termForAccept;
            this.termForReject = original.termForReject;
            this.notes = original.notes;
        }

        /// <summary>
        /// Only notes gets a value here. Every string stays null and both keys stay 0 until they
        /// are set.
        /// </summary>
        public ExportBallotMeasure()
        {
            this.notes = new List<ExportPublishedNote>();
        }
    }
}
