/*
 * Shows an information dialog with two text fields and a push button. If the caller's text is
 * empty, the fields show the current time and today's date. The constructor creates the controls.
 * info then places the window, shows it and fills the fields. prerusenie sends a fixed message
 * through TELNEREL.Functions.OZTT.
 */
using XSharp;
using XSharp.Internal;
using VO;

public class InfOznam : DialogWindow
{
    protected PushButton oCCbtnExit;
    protected FixedText oDCtheFixedText2;
    protected FixedText oDCtheFixedText1;

    /// <summary>
    /// Returns the window. Unlike HodinyOkno.Info, this uses Empty rather than a NIL test, so a NIL
    /// argument and an empty string both fall back to the time or the date.
    /// </summary>
    [ClipperCallingConvention(new string[] { "infotxt1", "infotxt2" })]
    public virtual __Usual info(params __Usual[] args)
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

        __Usual infotxt1;
        if (count < 1)
        {
            infotxt1 = __Usual._NIL;
        }
        else
        {
            infotxt1 = args[0];
        }

        __Usual infotxt2;
        if (count < 2)
        {
            infotxt2 = __Usual._NIL;
        }
        else
        {
            infotxt2 = args[1];
        }

        // The time and the date are read before the window is shown, so both defaults come from
        // the same moment the call began. DToC formats the date using the runtime's current date
        // format.
        __Usual time1 = XSharp.Core.Functions.Time();
        __Usual day1 = XSharp.RT.Functions.DToC(XSharp.RT.Functions.Today());

        // The window is placed at (200, 200) before Show, so it appears there and does not move
        // afterwards.
        this.Origin = new __Usual(new Point(200, 200));
        this.Show();

        if (XSharp.RT.Functions.Empty(infotxt1))
        {
            oDCtheFixedText1.TextValue = time1;
        }
        else
        {
            oDCtheFixedText1.TextValue = infotxt1;
        }

        if (XSharp.RT.Functions.Empty(infotxt2))
        {
            oDCtheFixedText2.TextValue = day1;
        }
        else
        {
            oDCtheFixedText2.TextValue = infotxt2;
        }

        this.SetFocus();
        return new __Usual(this);
    }

    /// <summary>
    /// Takes no arguments, sends its fixed text through OZTT and returns the window.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual prerusenie(params __Usual[] args)
    {
        TELNEREL.Functions.OZTT("prerušenie");

        return new __Usual(this);
    }

    /// <summary>
    /// args[0] becomes the owner if present. The button and the two labels are created before
    /// PostInit receives args.
    /// </summary>
    [ClipperCallingConvention(new string[] { "oParent", "uExtra" })]
    public InfOznam(params __Usual[] args) : base(args.Length >= 1 ? args[0] : __Usual._NIL, __Usual._NIL, false)
    {
        oDCtheFixedText1 = new FixedText(this, "theFixedText1", "");
        oDCtheFixedText2 = new FixedText(this, "theFixedText2", "");
        oCCbtnExit = new PushButton(this, "btnExit", "Prerušenie");
        Caption = "Informácia";
        PostInit(args);
    }
}
