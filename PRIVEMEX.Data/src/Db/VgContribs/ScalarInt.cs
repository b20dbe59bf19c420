/*
 * Holds one integer result; ToString returns its text, so 42 becomes "42".
 */
namespace PRIVEMEX.Data.Db.VgContribs;
public class ScalarInt
{
    public int Value { get; set; }

    public override string ToString() => Value.ToString();
}
