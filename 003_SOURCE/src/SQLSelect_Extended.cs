using XSharp;
using XSharp.Internal;
using VO;

public class SQLSelect_Extended : SQLSelect
{
    private const int MB_ICONQUESTION = 0x20;
    private const int MB_YESNO = 0x04;
    private const int IDABORT = 3;

    /// <summary>
    /// Returns false when Status is set, or when the result set is empty and the second argument is
    /// true, and true otherwise. Arguments left as NIL default to true, and the finally block
    /// writes them back into the caller's array.
    /// </summary>
    [ClipperCallingConvention(new string[] { "zobraz", "PrazdnyVyber" })]
    public virtual __Usual ShowSelError(params __Usual[] h)
    {
        // A null params array counts as zero arguments, so both locals start as NIL.
        int nParams = h == null ? 0 : h.Length;
        __Usual lZobraz = nParams >= 1 ? h[0] : __Usual._NIL;
        __Usual lPrazdnyVyber = nParams >= 2 ? h[1] : __Usual._NIL;
        __Usual result;

        try
        {
            if (__Usual.__InexactEquals(lZobraz, __Usual._NIL))
            {
                lZobraz = true;
            }
            if (__Usual.__InexactEquals(lPrazdnyVyber, __Usual._NIL))
            {
                lPrazdnyVyber = true;
            }

            if (KODYGlobal.Functions.G_MONITOR)
            {
                TextBox oDlg = new TextBox(__Usual._NIL, "ShowSelError", SQLString);
                // Bitwise OR combines the two flags: 0x20 | 0x04 gives 0x24.
                oDlg.Type = MB_ICONQUESTION | MB_YESNO;
                // When Show returns 3, both monitor flags are cleared, so later calls skip this
                // dialog.
                if (oDlg.Show() == IDABORT)
                {
                    KODYGlobal.Functions.G_MONITOR = false;
                    KODYGlobal.Functions.G_MONITOR1 = false;
                }
            }

            // A non-null Status returns false before the cursor is moved.
            if (__Usual.__InexactNotEquals(Status, (__Usual)(object)null))
            {
                TELNEREL.Functions.OZT("SQLSelect", XSharp.RT.Functions.IVarGet((object)Status, "description"));
                return false;
            }

            // Moving to the top first means BoF and EoF are both true only when there are no rows.
            GoTop();

            if ((bool)BoF && (bool)EoF)
            {
                if ((bool)lZobraz)
                {
                    TELNEREL.Functions.OZT(Name + ":Prázdny výber", SQLString);
                }
                // If this is false, an empty result still returns true.
                if ((bool)lPrazdnyVyber)
                {
                    return false;
                }
            }

            result = true;
        }
        finally
        {
            // A value is written back only to a position the caller actually passed, so a shorter
            // array is never indexed past its end.
            if (nParams >= 1)
            {
                h[0] = lZobraz;
                if (nParams >= 2)
                {
                    h[1] = lPrazdnyVyber;
                }
            }
        }

        return result;
    }

    [ClipperCallingConvention(new string[] { "cSQLSelect", "oSQLConnection" })]
    public SQLSelect_Extended(params __Usual[] h) : base(h)
    {
    }
}
