/*
 * Plain settable data carrier for one endorser of a ballot measure in an election, with no logic.
 * It holds the keys, the IsFor flag, descriptive text and links, and an optional rating weight
 * text and sequence.
 */
namespace PRIVEMEX.Data.Records.VGFinal;

public class VgFinalBallotMeasureEndorserRecord
{
    public int BallotMeasureEndorserK { get; set; }
    public int BallotMeasureK { get; set; }
    public int ElecK { get; set; }
    public bool IsFor { get; set; }
    public string EndorserName { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public string Url { get; set; }
    public string UrlFacebook { get; set; }
    public string VRatingWeightText { get; set; }
    public byte? VRatingWeightSeq { get; set; }
}
