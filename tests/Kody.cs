// Test helper: starts the program once (XApp.Start with its login answered), runs every test on that
// one UI thread, answers dialogs and message boxes through VO.Modal.Hook, and reads/writes the test
// database kody_test directly for setup and checks.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Threading;
using XSharp;
using VO;
using G = KODYGlobal.Functions;
using RT = XSharp.RT.Functions;

public static class Kody
{
    /// <summary>
    /// These are the Windows message-box result codes.
    /// </summary>
    public const int IDOK = 1, IDYES = 6, IDNO = 7;
    public static readonly List<string> Messages = new List<string>();
    public static readonly Queue<object> Answers = new Queue<object>();   // int for a TextBox, Action<Window> for a dialog
    private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
    public static string Folder;

    static Kody()
    {
        // dap.ini is written to a temp folder that becomes the current directory, so the program
        // finds it on start.
        Folder = Path.Combine(Path.GetTempPath(), "kody-test");
        Directory.CreateDirectory(Folder);
        File.WriteAllText(Path.Combine(Folder, "dap.ini"), "SQL_KOD=kody\r\nSQL_HESLO=\r\nSQL_ODBC_ZDROJ=KODY\r\nSQL_DATABAZA=kody_test\r\n");
        Environment.CurrentDirectory = Folder;
        // One background thread runs every queued body, so all tests use the thread the program's
        // windows were made on. Being a background thread, it does not keep the process alive.
        new Thread(() => { foreach (var a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true }.Start();
        Modal.Hook = Answer;
    }

    private static __Usual Answer(object o)
    {
        if (o is TextBox t)
        {
            Messages.Add((string)t.Caption + ": " + (string)t.Text);
            // A message box takes the queued int only if one is at the head; otherwise it gets
            // IDOK and a queued dialog answer stays in place.
            return Answers.Count > 0 && Answers.Peek() is int ? (int)Answers.Dequeue() : IDOK;
        }
        // A dialog with no queued answer throws, so the test fails instead of waiting on a modal
        // window.
        if (Answers.Count == 0 || !(Answers.Peek() is Action<Window>)) throw new InvalidOperationException("unexpected dialog " + o.GetType().Name);
        ((Action<Window>)Answers.Dequeue())((Window)o);
        return __Usual._NIL;
    }

    // a dialog's answer: fill controls by name, then press the button (a method of the dialog)
    public static void Dialog(string button, params (string control, string value)[] fill)
        => Answers.Enqueue((Action<Window>)(w =>
        {
            foreach (var (c, v) in fill) w.GetControl(c).Value = v;
            // A null button only fills the controls.
            if (button != null) RT.Send(w, button);
        }));

    public static void Login(string password, string databaza = "kody_test")
        => Dialog("btnOK", ("kod", "kody"), ("heslo", password), ("zdroj", "KODY"), ("databaza", databaza));

    private static bool started;

    // runs a test's body on the program's thread, the program started once before
    public static void Run(Action body)
    {
        Exception error = null;
        using (var done = new ManualResetEventSlim())
        {
            work.Add(() =>
            {
                try
                {
                    // The program starts once, inside the first test to run, on the work thread.
                    if (!started) { started = true; Start(); }
                    // Leftover messages or answers from an earlier test never reach the next one.
                    Messages.Clear(); Answers.Clear();
                    body();
                }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            done.Wait();
        }
        // ExceptionDispatchInfo rethrows on the test thread and keeps the original stack trace.
        if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
    }

    public static string StartCaption;

    // KODY.Exe.Functions.Start as the program runs it; the shell is closed once the list is shown
    private static void Start()
    {
        Login("kody2025");
        // A WinForms timer ticks only while a message loop runs. After 200 ms inside Start it
        // records the caption and ends the shell, so Start can return.
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            timer.Stop();
            StartCaption = (string)RT.IVarGet(G.oEvidOkno, "Caption");
            RT.Send(G.oShellOkno, "EndWindow");
        };
        timer.Start();
        KODY.Exe.Functions.Start();
    }

    // ---- the test database ----
    private static OdbcConnection db;

    public static OdbcConnection Db
    {
        get
        {
            // One connection is opened on first use and kept. It is separate from the program's
            // own, so its transaction can block the program's writes.
            if (db == null) { db = new OdbcConnection("DSN=KODY;UID=kody;PWD=kody2025;DATABASE=kody_test"); db.Open(); }
            return db;
        }
    }

    public static void Sql(string sql) { using (var c = new OdbcCommand(sql, Db)) c.ExecuteNonQuery(); }

    public static object Value(string sql) { using (var c = new OdbcCommand(sql, Db)) return c.ExecuteScalar(); }

    // another user holds the table's rows (until Sql("rollback")): the program's writes to them fail after a second
    public static void HoldRows(string table)
    {
        // The lock timeout is set on the program's connection, so its blocked write fails after
        // one second.
        RT.Send(G.oShellOkno, "StmtExec", "set innodb_lock_wait_timeout=1");
        // SELECT … FOR UPDATE inside the open transaction locks every row until Sql("rollback").
        Sql("start transaction"); Value("select count(*) from " + table + " for update");
    }

    /// <summary>
    /// The where text is pasted into the SQL as is; the default 1=1 counts all rows.
    /// </summary>
    public static long Count(string table, string where = "1=1") => Convert.ToInt64(Value("select count(*) from " + table + " where " + where));

    public static __Usual Send(object o, string method, params __Usual[] args) => RT.Send(o, method, args);
    public static __Usual Get(object o, string name) => RT.IVarGet(o, name);

    // the window a table opens in, as Výber opens it
    public static DataWindow Open(string table, bool browse = true)
        => Opened(() => RT.Send(G.oShellOkno, "OpenPomSQL", table, __Usual._NIL, __Usual._NIL, browse));

    // the form a window is shown in
    public static System.Windows.Forms.Form FormOf(Window w)
    {
        foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms) if (Window.Of(f) == w) return f;
        return null;
    }

    // the window that an action opened
    public static DataWindow Opened(Action action)
    {
        var before = new HashSet<System.Windows.Forms.Form>();
        foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms) before.Add(f);
        action();
        DataWindow found = null;
        foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
            if (!before.Contains(f) && VO.Window.Of(f) is DataWindow w) found = w;
        return found;
    }
}
