/*
 * Shows a small dialog with two text fields and fills each one with a caller-supplied value or,
 * when none is given, the current time. The constructor creates the two labels and sets the
 * caption. Info must therefore run after construction, because it writes to those labels. Info
 * shows the window first, fills the fields and then takes focus.
 */
using XSharp;
using XSharp.Internal;
using VO;

public class HodinyOkno : DialogWindow
{
    protected FixedText oDCFixedText1;
    protected FixedText oDCFixedText2;

    /// <summary>
    /// Puts up to two values in the dialog and returns the window itself. A value that is NIL or
    /// not passed makes its field show Time(), the current time as text. Any non-NIL value, even an
    /// empty string, is shown as it is.
    /// </summary>
    [ClipperCallingConvention(new string[] { "txt1", "txt2" })]
    public virtual __Usual Info(params __Usual[] args)
    {
        int count;
        if (args == null)
        {
            count = 0;
        }
        else
        {
            count = args.Length;
        }

        __Usual txt1;
        if (count < 1)
        {
            txt1 = __Usual._NIL;
        }
        else
        {
            txt1 = args[0];
        }

        __Usual txt2;
        if (count < 2)
        {
            txt2 = __Usual._NIL;
        }
        else
        {
            txt2 = args[1];
        }

        // The window is shown before its labels are written, so the text is set on a visible
        // dialog.
        this.Show();

        if (__Usual.__InexactNotEquals(txt1, __Usual._NIL))
        {
            oDCFixedText1.TextValue = txt1;
        }
        else
        {
            oDCFixedText1.TextValue = XSharp.Core.Functions.Time();
        }

        if (__Usual.__InexactNotEquals(txt2, __Usual._NIL))
        {
            oDCFixedText2.TextValue = txt2;
        }
        else
        {
            oDCFixedText2.TextValue = XSharp.Core.Functions.Time();
        }

        this.SetFocus();
        return new __Usual(this);
    }

    /// <summary>
    /// args[0] becomes the owner when it is given, and NIL otherwise. args is passed unchanged to
    /// PostInit after the controls and the caption are set up.
    /// </summary>
    [ClipperCallingConvention(new string[] { "oParent", "uExtra" })]
    public HodinyOkno(params __Usual[] args) : base(args.Length >= 1 ? args[0] : __Usual._NIL, __Usual._NIL, false)
    {
        oDCFixedText1 = new FixedText(this, "FixedText1", "");
        oDCFixedText2 = new FixedText(this, "FixedText2", "");
        Caption = "Čakaj";
        PostInit(args);
    }
}
