/*
 * Two questionnaire kinds whose numeric values are pinned explicitly to 0 and 1.
 */
namespace PRIVEMEX.Data.Libs
{
    public enum QuestionnaireType
    {
        Leadership = 0,
        Candidate = 1
    }
}
