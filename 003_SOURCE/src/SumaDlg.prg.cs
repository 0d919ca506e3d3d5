/*
 * Shows a single value in an edit field formatted by a field spec that the caller supplies, and
 * closes when OK is pressed.
 */
using XSharp;
using XSharp.Internal;
using VO;

public class SumaDlg : DialogWindow
{
    protected SingleLineEdit oDCSuma;
    protected PushButton oCCbtnSuma;

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnSuma(params __Usual[] h)
    {
        EndDialog();
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { "suma", "oSpec" })]
    public virtual __Usual SetText(params __Usual[] h)
    {
        // Both arguments are optional, and missing ones become NIL.
        int nCount = (h == null) ? 0 : h.Length;
        __Usual suma = (nCount >= 1) ? h[0] : __Usual._NIL;
        __Usual oSpec = (nCount >= 2) ? h[1] : __Usual._NIL;
        // The spec is assigned before the value so the value is shown using that spec's format.
        oDCSuma.FieldSpec = oSpec;
        oDCSuma.Value = suma;
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { "oParent", "uExtra" })]
    public SumaDlg(params __Usual[] h) : base(h)
    {
        // Controls are bound to resource names and must exist before PostInit runs.
        oDCSuma = new SingleLineEdit(this, "Suma");
        oCCbtnSuma = new PushButton(this, "btnSuma", "OK");
        Caption = "Suma";
        PostInit(h);
    }
}
