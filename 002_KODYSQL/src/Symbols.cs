/*
 * Holds six name symbols: KOD, POPIS, PRISTUP, PROGRAM, SPIS and FORMVIEW. Each is created once
 * and shared within the assembly.
 */
using XSharp;

internal static class Symbols
{
	internal static readonly __Symbol _kod = new __Symbol("KOD");
	internal static readonly __Symbol _popis = new __Symbol("POPIS");
	internal static readonly __Symbol _pristup = new __Symbol("PRISTUP");
	internal static readonly __Symbol _program = new __Symbol("PROGRAM");
	internal static readonly __Symbol _spis = new __Symbol("SPIS");
	internal static readonly __Symbol _formview = new __Symbol("FORMVIEW");
}
