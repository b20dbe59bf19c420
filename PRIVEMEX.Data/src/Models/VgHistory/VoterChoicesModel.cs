/*
 * Holds a voter's choices per election. VoterChoicesModel keeps them as a JSON string keyed by
 * voter and election, while VoterChoicesModelForJson, with its race, candidate and ballot measure
 * types, gives the object shape for that JSON: races with candidate keys, and ballot measures with
 * a position string.
 */
using System;
using System.Collections.Generic;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public class VoterChoiceCandidateModel
    {
        public int CanK { get; set; }
    }

    public class VoterChoiceBallotMeasureModel
    {
        public int BallotMeasureK { get; set; }

        public string Position { get; set; }
    }

    public class VoterChoiceRaceModel
    {
        public int RaceK { get; set; }

        /// <summary>
        /// Not created on demand, unlike the lists in VoterChoicesModelForJson, so this can be
        /// null.
        /// </summary>
        public List<VoterChoiceCandidateModel> Candidates { get; set; }
    }

    public class VoterChoicesModel
    {
        public int VoterK { get; set; }

        public int ElecK { get; set; }

        /// <summary>
        /// Stored as a raw string; nothing in this class parses or checks it.
        /// </summary>
        public string VoterChoicesJson { get; set; }

        public DateTime LastModifiedDate { get; set; }

        public VoterModel Voter { get; set; }
    }

    public class VoterChoicesModelForJson
    {
        private List<VoterChoiceRaceModel> _races;
        private List<VoterChoiceBallotMeasureModel> _ballotMeasures;

        /// <summary>
        /// The getter creates an empty list when the field is null, so a read never returns null,
        /// even after null was assigned.
        /// </summary>
        public List<VoterChoiceRaceModel> Races
        {
            get
            {
                if (this._races == null)
                {
                    this._races = new List<VoterChoiceRaceModel>();
                }
                return this._races;
            }
            set
            {
                this._races = value;
            }
        }

        /// <summary>
        /// Works like Races: a null field becomes an empty list on first read.
        /// </summary>
        public List<VoterChoiceBallotMeasureModel> BallotMeasures
        {
            get
            {
                if (this._ballotMeasures == null)
                {
                    this._ballotMeasures = new List<VoterChoiceBallotMeasureModel>();
                }
                return this._ballotMeasures;
            }
            set
            {
                this._ballotMeasures = value;
            }
        }
    }
}
