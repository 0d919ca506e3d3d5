/// <summary>
/// Runs the KODYSQL start-up step by calling InitSQLStrings.
/// </summary>
internal static class Module1
{
    public static void RunInitProcs()
    {
        KODYSQL.Functions.InitSQLStrings();
    }
}
