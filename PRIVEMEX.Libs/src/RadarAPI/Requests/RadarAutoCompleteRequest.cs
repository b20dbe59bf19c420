/*
 * Input for AutoComplete: PartialAddress is required, and Limit, default 5, is always sent.
 */
namespace PRIVEMEX.Libs.RadarAPI.Requests;

public class RadarAutoCompleteRequest
{
    public string? PartialAddress { get; set; }
    public string? Near { get;set; }
    public string? Layers { get; set; }
    public bool? ExpandUnits { get; set; }
    public int Limit { get; set; } = 5;
}
