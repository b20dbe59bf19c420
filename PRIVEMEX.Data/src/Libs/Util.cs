namespace PRIVEMEX.Data.Libs;

public static class Util
{
    public static string YesNo(bool? b) => b == true ? "Yes" : "No";
}
