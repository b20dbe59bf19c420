/*
 * Groups a training, its host and its members with enrolled and open-seat counts; all three
 * objects start non-null.
 */
namespace PRIVEMEX.Data.Models.VG;

public class MeetingSummaryModel
{
    public TrainingModel Training { get; set; } = new TrainingModel();

    public PersonModel Host { get; set; } = new PersonModel();

    public List<PersonModel> Members { get; set; } = new List<PersonModel>();

    public int EnrolledCount { get; set; }

    public int OpenSeats { get; set; }

}
