/*
 * Index dialog whose three buttons report the user's choice through shared globals and then close.
 * SetText shows the current PodmTried and moves focus to the Index button. btnIndex leaves
 * G_BUTTON empty, and btnPridajIndex sets it to "_Pridaj_index". btnZrusIndex also leaves G_BUTTON
 * empty but puts "_Zrus_index" into PodmTried, so the caller must check PodmTried to tell it apart
 * from btnIndex.
 */
using XSharp;
using XSharp.Internal;
using VO;

public class IndexOkno : DialogWindow
{
    protected PushButton oCCbtnPridajIndex;
    protected SingleLineEdit oDCtheSingleLineEdit1;
    protected PushButton oCCbtnZrusIndex;
    protected PushButton oCCbtnIndex;
    protected FixedText oDCtheFixedText1;

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnIndex(params __Usual[] h)
    {
        KODYGlobal.Functions.G_BUTTON = "";
        EndDialog();
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnPridajIndex(params __Usual[] h)
    {
        KODYGlobal.Functions.G_BUTTON = "_Pridaj_index";
        EndDialog();
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnZrusIndex(params __Usual[] h)
    {
        // The request to drop the index travels in PodmTried, and any text there before is
        // overwritten.
        KODYGlobal.Functions.PodmTried = "_Zrus_index";
        // G_BUTTON stays empty, the same as for btnIndex.
        KODYGlobal.Functions.G_BUTTON = "";
        EndDialog();
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual SetText(params __Usual[] h)
    {
        // The edit reflects PodmTried at the time SetText is called.
        oDCtheSingleLineEdit1.TextValue = KODYGlobal.Functions.PodmTried;
        oCCbtnIndex.SetFocus(); // focus priamo na index
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { "oParent", "uExtra" })]
    public IndexOkno(params __Usual[] h) : base(h)
    {
        oDCtheFixedText1 = new FixedText(this, "theFixedText1", "Index:");
        oDCtheSingleLineEdit1 = new SingleLineEdit(this, "theSingleLineEdit1");
        oCCbtnIndex = new PushButton(this, "btnIndex", "Index");
        oCCbtnPridajIndex = new PushButton(this, "btnPridajIndex", "Pridaj index");
        oCCbtnZrusIndex = new PushButton(this, "btnZrusIndex", "Zruš index");
        Caption = "Index";
        PostInit(h);
    }
}
