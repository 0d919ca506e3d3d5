// Stand-in for the VO class libraries (VOGUIClasses, VOSystemClasses, VOSQLClasses...): the base types
// and the Functions classes that KODY.cs and the windows call. Only what KODY calls.
using System;
using XSharp;

namespace VO
{
    public class VObject
    {
        public static implicit operator __Usual(VObject o) => new __Usual(o);
    }

    // The one hook through which modal dialogs and message boxes pass; only tests set it.
    // It gets the DialogWindow or TextBox; for a TextBox its result is the button pressed.
    public static class Modal
    {
        public static Func<object, __Usual> Hook;
    }

    public class Point : VObject
    {
        public int X, Y;
        public Point(int x, int y) { X = x; Y = y; }
    }

    public class Dimension : VObject
    {
        public int Width, Height;
        public Dimension(int w, int h) { Width = w; Height = h; }
    }

    public class Color : VObject
    {
        public readonly System.Drawing.Color Value;
        public Color(int r, int g, int b) { Value = System.Drawing.Color.FromArgb(r, g, b); }
    }

    public class Brush : VObject
    {
        public readonly Color Color;
        public Brush(__Usual c) { Color = (Color)__Usual.ToObject(c); }
    }

    public class FieldSpec : VObject
    {
        public int Length = 10, Decimals;
        public FieldSpec(params __Usual[] args) { }
        public virtual __Usual SetLength(params __Usual[] args) { Length = (int)args[0]; return __Usual._NIL; }
    }

    public class App : VObject
    {
        public App(params __Usual[] args) { System.Windows.Forms.Application.EnableVisualStyles(); }

        private bool ran;

        // runs the message loop until the shell window closes
        public virtual __Usual Exec(params __Usual[] args)
        {
            ran = true;
            var shell = System.Windows.Forms.Application.OpenForms.Count > 0 ? System.Windows.Forms.Application.OpenForms[0] : null;
            if (shell != null && !shell.IsDisposed) System.Windows.Forms.Application.Run(shell);
            return __Usual._NIL;
        }

        // ends the program: after Exec its loop has ended; before it, the process ends here
        public virtual __Usual Quit(params __Usual[] args)
        {
            if (!ran) Environment.Exit(0);
            return __Usual._NIL;
        }
    }

    // Message box: Type picks the buttons (MB_YESNO 4, MB_OKCANCEL 1...), Show answers IDOK 1, IDYES 6, IDNO 7...
    public class TextBox : VObject
    {
        public __Usual Owner, Caption, Text;
        public __Usual Type = 0;

        public TextBox(__Usual owner, __Usual caption, __Usual text) { Owner = owner; Caption = caption; Text = text; }

        public virtual __Usual Show(params __Usual[] args)
        {
            if (Modal.Hook != null) return Modal.Hook(this);
            // Only the button bits are kept, so an icon flag such as 0x20 shows no icon in this
            // stub, unlike VO's TextBox, which shows it.
            var buttons = (System.Windows.Forms.MessageBoxButtons)((int)Type & 0xF);
            return (int)System.Windows.Forms.MessageBox.Show((string)Text, (string)Caption, buttons);
        }

        public static __Usual Answer(__Usual owner, string caption, string text) => new TextBox(owner, caption, text).Show();
    }
}

namespace VOGUIClasses
{
    public static class Functions
    {
        public const int BUTTONYESNO = 4, BUTTONOKAY = 0, BOXICONQUESTIONMARK = 32, BOXICONEXCLAMATION = 48;
        public static void Init1() { }
        public static void Exit() { }
        public static void Init3() { }
        public static void Enable3dControls() { }
    }
}

namespace VOSystemClasses
{
    public static class Functions
    {
        public static void Init1() { }
        public static void Exit() { }
    }
}

namespace VOSQLClasses
{
    public static class Functions
    {
        internal static bool ConnectErrorMsg = true;
        public static void Init1() { }
        public static void Exit() { }
        public static void SQLConnectErrorMsg(bool show) { ConnectErrorMsg = show; }
    }
}

namespace VOReportClasses
{
    public static class Functions
    {
        public static void Init1() { }
        public static void Exit() { }
    }
}

namespace VORDDClasses
{
    public static class Functions
    {
        public static void Init1() { }
        public static void Exit() { }
    }
}

namespace VOWin32APILibrary
{
    public static class Functions
    {
        public const int IDOK = 1, IDCANCEL = 2, IDABORT = 3, IDYES = 6, IDNO = 7, MB_YESNO = 4, MB_ICONQUESTION = 32, ES_PASSWORD = 32;
        public static void Init1() { }
        public static void Exit() { }
    }
}
