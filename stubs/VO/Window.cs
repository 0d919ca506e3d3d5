// Stand-in for the VO GUI classes on System.Windows.Forms: Window, AppWindow, ShellWindow, DialogWindow,
// the status bar and menus (DataWindow and DataDialog are in DataWindow.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using XSharp;
using WF = System.Windows.Forms;
using RT = XSharp.RT.Functions;

namespace VO
{
    public class Window : VObject
    {
        internal WF.Form form;
        internal WF.Panel host;                       // the client area the window's controls live in
        internal readonly List<Control> controls = new List<Control>();
        private __Usual caption = "";
        private __Usual menu = __Usual._NIL;
        private StatusBar statusBar;
        private int nextY = 10;
        private bool labelInRow;

        public Window(params __Usual[] args)
        {
            Owner = args != null && args.Length > 0 ? args[0] ?? __Usual._NIL : __Usual._NIL;
            host = new WF.Panel { Dock = WF.DockStyle.Fill, AutoScroll = true };
            if (IsSubform)
            {
                var parent = (Window)__Usual.ToObject(Owner);
                parent.host.Controls.Add(host);
                host.BringToFront();
            }
            else
            {
                form = new WF.Form { Width = 640, Height = 480, StartPosition = WF.FormStartPosition.Manual, Tag = this };
                form.Controls.Add(host);
                form.FormClosed += (s, e) => Closed = true;
            }
        }

        public static Window Of(WF.Form f) => f.Tag as Window;

        internal virtual bool IsSubform => false;
        internal bool Closed;

        public __Usual Owner { get; protected set; }

        public virtual __Usual Caption
        {
            get => caption;
            set { caption = value ?? ""; if (form != null) form.Text = (string)caption; }
        }

        public virtual __Usual Size
        {
            get => form == null ? new Dimension(host.Width, host.Height) : new Dimension(form.Width, form.Height);
            set { if (__Usual.ToObject(value) is Dimension d && form != null) form.Size = new System.Drawing.Size(d.Width, d.Height); }
        }

        public virtual __Usual Origin
        {
            get => form == null ? new Point(0, 0) : new Point(form.Left, form.Top);
            set { if (__Usual.ToObject(value) is Point p && form != null) form.Location = new System.Drawing.Point(p.X, p.Y); }
        }

        public virtual __Usual Background
        {
            // The getter always gives NIL in this stub, unlike VO, where Background returns the
            // brush last assigned.
            get => __Usual._NIL;
            set { if (__Usual.ToObject(value) is Brush b) host.BackColor = b.Color.Value; }
        }

        public virtual __Usual Menu
        {
            get => menu;
            set
            {
                menu = value ?? __Usual._NIL;
                if (form != null && __Usual.ToObject(menu) is Menu m) m.Attach(this);
            }
        }

        public __Usual StatusBar => statusBar == null ? __Usual._NIL : (__Usual)statusBar;

        public virtual __Usual EnableStatusBar(params __Usual[] args)
        {
            if (statusBar == null && form != null) statusBar = new StatusBar(this);
            return statusBar;
        }

        public virtual __Usual PostInit(params __Usual[] args) => __Usual._NIL;

        public virtual __Usual Show(params __Usual[] args)
        {
            if (form != null && !Closed) { form.Show(); form.BringToFront(); }
            return __Usual._NIL;
        }

        // a modal window: answered by the test hook when one is set
        internal __Usual ShowModal()
        {
            if (Modal.Hook != null) Modal.Hook(this);
            else if (!Closed) form.ShowDialog();
            return __Usual._NIL;
        }

        public virtual __Usual Hide(params __Usual[] args)
        {
            if (form != null) form.Hide(); else host.Hide();
            return __Usual._NIL;
        }

        public virtual __Usual SetFocus(params __Usual[] args) { host.Focus(); return __Usual._NIL; }

        public virtual __Usual Close(params __Usual[] args) => __Usual._NIL;

        public virtual __Usual EndWindow(params __Usual[] args)
        {
            Closed = true;
            if (form != null && !form.IsDisposed) { form.Close(); form.Dispose(); }
            foreach (var c in controls.OfType<Window>()) c.EndWindow();
            return __Usual._NIL;
        }

        public virtual __Usual WarningMessage(params __Usual[] args)
        {
            __Usual text = args.Length > 0 ? args[0] : "";
            __Usual cap = args.Length > 1 ? args[1] : "Warning";
            return new TextBox(this, cap, text) { Type = 48 }.Show();
        }

        // controls are laid out top-down: a FixedText and the control after it share a row
        internal void Place(Control c)
        {
            controls.Add(c);
            var w = c.ctl;
            if (c is FixedText && !labelInRow) { w.Location = new System.Drawing.Point(10, nextY); labelInRow = true; }
            else
            {
                w.Location = new System.Drawing.Point(labelInRow ? 190 : 10, nextY);
                nextY += Math.Max(w.Height, 20) + 6;
                labelInRow = false;
            }
            host.Controls.Add(w);
        }

        public Control GetControl(string name) => controls.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));

        public virtual __Usual NoIVarGet(string name)
        {
            var c = GetControl(name);
            return c == null ? __Usual._NIL : c.Value;
        }
    }

    public class AppWindow : Window
    {
        public AppWindow(params __Usual[] args) : base(args) { }
    }

    public class ShellWindow : AppWindow
    {
        /// <summary>
        /// This window is no MDI container in this stub, unlike VO's ShellWindow, which is the MDI
        /// frame holding the application's child windows.
        /// </summary>
        public ShellWindow(params __Usual[] args) : base(args) { form.IsMdiContainer = false; }
    }

    public class DialogWindow : Window
    {
        private readonly bool modal;

        // args: oOwner, xResourceID, lModal (default TRUE)
        public DialogWindow(params __Usual[] args) : base(args)
        {
            modal = args == null || args.Length < 3 || RT.IsNil(args[2]) || (bool)args[2];
            // The xResourceID argument is ignored and the size is fixed in this stub, unlike VO,
            // where the dialog's layout and size come from that resource.
            form.FormBorderStyle = WF.FormBorderStyle.FixedDialog;
            form.StartPosition = WF.FormStartPosition.CenterScreen;
            form.Width = 460; form.Height = 300;
        }

        public override __Usual Show(params __Usual[] args)
        {
            return modal ? ShowModal() : base.Show();
        }

        public virtual __Usual EndDialog(params __Usual[] args) => EndWindow();
    }

    public class StatusBar : VObject
    {
        private readonly WF.StatusStrip strip = new WF.StatusStrip();
        private readonly WF.ToolStripStatusLabel text = new WF.ToolStripStatusLabel { Spring = true }, time = new WF.ToolStripStatusLabel();

        internal StatusBar(Window w)
        {
            strip.Items.Add(text);
            strip.Items.Add(time);
            w.form.Controls.Add(strip);
        }

        public virtual __Usual DisplayTime(params __Usual[] args) { time.Text = XSharp.Core.Functions.Time(); return __Usual._NIL; }
    }

    // A menu: each item calls the window's method of its name; DisableItem/DeleteItem by id.
    public class Menu : VObject
    {
        private readonly List<(int id, string path, string method)> items = new List<(int, string, string)>();
        private readonly Dictionary<int, WF.ToolStripMenuItem> built = new Dictionary<int, WF.ToolStripMenuItem>();
        private readonly HashSet<int> disabled = new HashSet<int>();

        /// <summary>
        /// Arguments are ignored in this stub, unlike VO's Menu, which can load its items from a
        /// menu resource given as its argument. Here items come only from RegisterItem.
        /// </summary>
        public Menu(params __Usual[] args) { }

        // path: "Top|Item"; method: the window method the item calls
        protected void RegisterItem(int id, string path, string method) => items.Add((id, path, method));

        internal void Attach(Window w)
        {
            var strip = new WF.MenuStrip();
            built.Clear();
            foreach (var (id, path, method) in items)
            {
                var parts = path.Split('|');
                WF.ToolStripItemCollection level = strip.Items;
                for (int i = 0; i < parts.Length - 1; i++)
                {
                    var top = level.OfType<WF.ToolStripMenuItem>().FirstOrDefault(x => x.Text == parts[i]);
                    if (top == null) { top = new WF.ToolStripMenuItem(parts[i]); level.Add(top); }
                    level = top.DropDownItems;
                }
                var item = new WF.ToolStripMenuItem(parts[parts.Length - 1]) { Enabled = !disabled.Contains(id) };
                string m = method;
                item.Click += (s, e) => { Control.ValidateEdit(); if (RT.IsMethod(w, m)) RT.Send(w, m); };
                level.Add(item);
                built[id] = item;
            }
            w.form.MainMenuStrip = strip;
            w.form.Controls.Add(strip);
        }

        public virtual __Usual DisableItem(params __Usual[] args) => SetEnabled((int)args[0], false);
        public virtual __Usual EnableItem(params __Usual[] args) => SetEnabled((int)args[0], true);

        private __Usual SetEnabled(int id, bool on)
        {
            if (on) disabled.Remove(id); else disabled.Add(id);
            if (built.TryGetValue(id, out var item)) item.Enabled = on;
            return __Usual._NIL;
        }

        public virtual __Usual DeleteItem(params __Usual[] args)
        {
            int id = (int)args[0];
            items.RemoveAll(x => x.id == id);
            if (built.TryGetValue(id, out var item)) { item.Owner?.Items.Remove(item); built.Remove(id); }
            return true;
        }
    }
}
