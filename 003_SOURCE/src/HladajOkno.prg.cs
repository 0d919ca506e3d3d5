/*
 * Builds a search condition in the shared string PodmHladaj from a field expression, an operator
 * and a typed value. SetText must run first: it shows the incoming PodmHladaj, which should hold
 * just the field expression, prefills the value and fills the operator list. btnHladaj then
 * appends the operator and the value, formatted according to SG_TYPE, sets G_BUTTON and closes the
 * dialog. G_BUTTON is "BAD" when a date or number value does not start with a digit, and ""
 * otherwise.
 */
using XSharp;
using XSharp.Internal;
using VO;

public class HladajOkno : DialogWindow
{
    protected FixedText oDCtheFixedText1;
    protected ComboBox oDCtheComboBox1;
    protected SingleLineEdit oDCtheSingleLineEdit1;
    protected PushButton oCCbtnHladaj;
    protected FixedText oDCtheFixedText2;

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnHladaj(params __Usual[] h)
    {
        // Taken before PodmHladaj is extended, so it wraps only the field, e.g. "MENO" gives
        // "UPPER(MENO)".
        __Usual cPoleUpper = "UPPER(" + KODYGlobal.Functions.PodmHladaj + ")";
        __Usual cPolObsah = XSharp.Core.Functions.AllTrim((string)oDCtheSingleLineEdit1.TextValue);
        // E.g. "MENO" with "=" becomes "MENO = ", and the value is appended below.
        KODYGlobal.Functions.PodmHladaj = (string)(KODYGlobal.Functions.PodmHladaj + " " + oDCtheComboBox1.TextValue + " "); // kompletizacia podmienky
        // For exact "==" the value is padded with spaces to SG_LEN, e.g. SG_LEN 10 and "ABC" gives
        // "ABC" followed by 7 spaces.
        if (__Usual.__InexactEquals(oDCtheComboBox1.TextValue, "=="))
        {
            cPolObsah = cPolObsah + XSharp.Core.Functions.Space(KODYGlobal.Functions.SG_LEN - XSharp.RT.Functions.Len(cPolObsah));
        }

        if (KODYGlobal.Functions.SG_TYPE == "C")
        {
            if (__Usual.__InexactEquals(oDCtheComboBox1.TextValue, "$"))
            {
                // "$" discards the condition built so far and tests for a case-insensitive
                // substring, e.g. 'ABC'$UPPER(MENO).
                KODYGlobal.Functions.PodmHladaj = (string)(Retazec(XSharp.Core.Functions.Upper((string)cPolObsah)) + "$" + cPoleUpper);
            }
            else
            {
                KODYGlobal.Functions.PodmHladaj = (string)(KODYGlobal.Functions.PodmHladaj + Retazec(cPolObsah));
            }
        }
        else if (KODYGlobal.Functions.SG_TYPE == "D")
        {
            if (__Usual.__InexactEquals(oDCtheComboBox1.TextValue, "$"))
            {
                KODYGlobal.Functions.PodmHladaj = (string)(Retazec(XSharp.Core.Functions.Upper((string)cPolObsah)) + "$" + cPoleUpper);
            }
            else
            {
                KODYGlobal.Functions.PodmHladaj = (string)(KODYGlobal.Functions.PodmHladaj + Retazec(cPolObsah));
            }
            // The condition is already rebuilt at this point; a value whose first character is not
            // a digit still ends the dialog with "BAD".
            if (!XSharp.Core.Functions.IsDigit((string)cPolObsah))
            {
                KODYGlobal.Functions.G_BUTTON = "BAD";
                EndDialog();
                return __Usual._NIL;
            }
        }
        else if (KODYGlobal.Functions.SG_TYPE == "N")
        {
            // Numbers are appended without quotes.
            KODYGlobal.Functions.PodmHladaj = (string)(KODYGlobal.Functions.PodmHladaj + cPolObsah);
            if (!XSharp.Core.Functions.IsDigit((string)cPolObsah))
            {
                KODYGlobal.Functions.G_BUTTON = "BAD";
                EndDialog();
                return __Usual._NIL;
            }
            // Replaces commas across the whole condition, field part included, e.g. "CENA = 1,5"
            // becomes "CENA = 1.5".
            KODYGlobal.Functions.PodmHladaj = XSharp.RT.Functions.StrTran(KODYGlobal.Functions.PodmHladaj, ",", "."); // mozno musia byt bodky
        }
        else if (KODYGlobal.Functions.SG_TYPE == "L")
        {
            KODYGlobal.Functions.PodmHladaj = (string)(KODYGlobal.Functions.PodmHladaj + Retazec(cPolObsah));
            // Removes every dot, so ".T." quoted as '.T.' ends up as 'T'.
            KODYGlobal.Functions.PodmHladaj = XSharp.RT.Functions.StrTran(KODYGlobal.Functions.PodmHladaj, ".", "");
        }
        // An empty G_BUTTON tells the caller the condition in PodmHladaj is ready.
        KODYGlobal.Functions.G_BUTTON = "";
        EndDialog();

        return __Usual._NIL;
    }

    // hladany text ako retazec podmienky: v oddelovacoch, ktore v nom nie su
    private static string Retazec(__Usual cText)
    {
        // E.g. O'Neil gets double quotes, and text containing both quote kinds gets square
        // brackets.
        string c = (string)cText;
        return !c.Contains("'") ? "'" + c + "'" : !c.Contains("\"") ? "\"" + c + "\"" : "[" + c + "]";
    }

    [ClipperCallingConvention(new string[] { "obsah_pola" })]
    public virtual __Usual SetText(params __Usual[] h)
    {
        __Usual obsah_pola = (h != null && h.Length >= 1) ? h[0] : __Usual._NIL;
        // Shows the field expression that btnHladaj later extends.
        oDCtheFixedText1.TextValue = KODYGlobal.Functions.PodmHladaj;
        oDCtheSingleLineEdit1.Value = XSharp.Core.Functions.AllTrim((string)obsah_pola);
        if (KODYGlobal.Functions.SG_TYPE != "N") // neda sa vyhladavat textovy obsah v cislach
        {
            oDCtheComboBox1.AddItem("$");
        }
        // Each call appends these items, so SetText is meant to run once per dialog.
        oDCtheComboBox1.AddItem("=");
        oDCtheComboBox1.AddItem(">");
        oDCtheComboBox1.AddItem("<");
        oDCtheComboBox1.AddItem("!=");
        oDCtheComboBox1.AddItem("<=");
        oDCtheComboBox1.AddItem(">=");
        oDCtheComboBox1.AddItem("==");

        // Defaults to "$" for searchable text and to "=" for numbers, where "$" is not offered.
        if (KODYGlobal.Functions.SG_TYPE != "N")
        {
            oDCtheComboBox1.TextValue = "$";
        }
        else
        {
            oDCtheComboBox1.TextValue = "=";
        }
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { "oParent", "uExtra" })]
    public HladajOkno(params __Usual[] h) : base(h)
    {
        // Controls are bound to resource names and must exist before PostInit runs.
        oDCtheFixedText1 = new FixedText(this, "theFixedText1", "");
        oDCtheComboBox1 = new ComboBox(this, "theComboBox1", 80);
        oDCtheFixedText2 = new FixedText(this, "theFixedText2", "Hľadaný výraz:");
        oDCtheSingleLineEdit1 = new SingleLineEdit(this, "theSingleLineEdit1");
        oCCbtnHladaj = new PushButton(this, "btnHladaj", "Hľadaj");
        Caption = "Hľadaj";
        PostInit(h);
    }
}
