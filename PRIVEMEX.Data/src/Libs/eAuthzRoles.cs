namespace PRIVEMEX.Data.Libs
{
    /// <summary>
    /// Keys of the authorization roles that the code names.
    /// </summary>
    public enum eAuthzRoles
    {
        PRIVEMEX_Administrator = 1
    }
}
