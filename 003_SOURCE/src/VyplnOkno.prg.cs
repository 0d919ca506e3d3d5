/*
 * Asks for an expression to fill the named field with and stores it in the shared PodmVypln.
 * SetText must be called to show the field name. btnVypln reads the edit, saves it only when it is
 * non-empty, clears G_BUTTON and closes the dialog. The caller then reads PodmVypln.
 */
using XSharp;
using XSharp.Internal;
using VO;

public class VyplnOkno : DialogWindow
{
    protected FixedText oDCtheFixedText1;
    protected SingleLineEdit oDCvyraz;
    protected PushButton oCCbtnVypln;
    protected FixedText oDCtheFixedText4;
    protected FixedText oDCtheFixedText2;
    protected FixedText oDCtheFixedText5;

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnVypln(params __Usual[] h)
    {
        __Usual cObsah;
        cObsah = oDCvyraz.TextValue;
        // An empty entry keeps whatever PodmVypln already holds, so the caller still sees the
        // previous expression.
        if (!XSharp.RT.Functions.Empty(cObsah))
        {
            KODYGlobal.Functions.PodmVypln = (string)cObsah;
        }
        // G_BUTTON is cleared whether or not a new expression was stored.
        KODYGlobal.Functions.G_BUTTON = "";
        EndDialog();
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { "MenoPola" })]
    public virtual __Usual SetText(params __Usual[] h)
    {
        __Usual MenoPola = (h != null && h.Length >= 1) ? h[0] : __Usual._NIL;

        // The field name is displayed unchanged.
        oDCtheFixedText1.TextValue = MenoPola;
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { "oParent", "uExtra" })]
    public VyplnOkno(params __Usual[] h) : base(h)
    {
        oDCtheFixedText2 = new FixedText(this, "theFixedText2", "Pole:");
        oDCtheFixedText1 = new FixedText(this, "theFixedText1", "");
        oDCtheFixedText4 = new FixedText(this, "theFixedText4", "Výraz:");
        oDCvyraz = new SingleLineEdit(this, "vyraz");
        // The hint lists the accepted forms of input: a plain value, an SQL expression in
        // parentheses, or an expression prefixed with &.
        oDCtheFixedText5 = new FixedText(this, "theFixedText5", "hodnota, (SQL výraz) alebo &výraz");
        oCCbtnVypln = new PushButton(this, "btnVypln", "Vyplň");
        Caption = "Vyplň";
        PostInit(h);
    }
}
