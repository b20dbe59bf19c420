/*
 * Caption, text and survey-question flag, kept as public fields rather than properties.
 */
namespace PRIVEMEX.Data.Db.Models.API;

public class Detail
{
    public string? Caption;
    public bool IsSurveyQuestion;
    public string? Text;
}
