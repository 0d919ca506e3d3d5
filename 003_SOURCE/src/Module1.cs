/*
 * Runs global initialisation by delegating to TELNEREL.Functions.InitGlobals.
 */
using System.Runtime.CompilerServices;

internal static class Module1
{
    public static void RunInitProcs() => TELNEREL.Functions.InitGlobals();
}
