// Stand-in for VO's DataWindow, DataDialog, DataBrowser and DataColumn: a window bound with Use(server)
// shows the server's rows, as a grid (browse view) or as the controls named like its fields (form view).
using System;
using System.Collections.Generic;
using System.Linq;
using XSharp;
using WF = System.Windows.Forms;
using RT = XSharp.RT.Functions;

namespace VO
{
    public class DataWindow : AppWindow
    {
        private static readonly __Symbol browseView = new __Symbol("BROWSEVIEW"), formView = new __Symbol("FORMVIEW");
        private readonly DataBrowser browser;
        private SQLSelect server;
        private __Symbol view = formView;

        // args: oOwner, oSource, nResourceID, uExtra
        public DataWindow(params __Usual[] args) : base(args)
        {
            browser = new DataBrowser(this);
            host.Controls.Add(browser.grid);
            browser.grid.Visible = false;
        }

        internal override bool IsSubform => !(this is DataDialog) && __Usual.ToObject(Owner) is DataWindow;

        public __Usual Server => server == null ? __Usual._NIL : (__Usual)server;
        public __Usual Browser => browser;
        public __Usual CurrentView => view;

        public virtual __Usual ViewAs(params __Usual[] args)
        {
            view = (__Symbol)args[0] == browseView ? browseView : formView;
            browser.grid.Visible = view == browseView;
            foreach (var c in controls) c.ctl.Visible = view != browseView && !c.hidden;
            if (view == browseView) browser.grid.BringToFront();
            Refresh();
            return __Usual._NIL;
        }

        public virtual __Usual Use(params __Usual[] args)
        {
            server?.clients.Remove(this);
            server = __Usual.ToObject(args[0]) as SQLSelect;
            if (server != null) server.clients.Add(this);
            browser.Fill(server);
            Refresh();
            return true;
        }

        // the server moved: the grid's row and the form's controls follow
        internal void Refresh()
        {
            if (server == null) return;
            browser.Select(server.RecNo);
            foreach (var c in controls)
                if (!(c is FixedText) && !(c is PushButton) && server.FieldPos(c.Name) > 0) c.Value = server.FIELDGET(c.Name);
        }

        public override __Usual Show(params __Usual[] args)
        {
            base.Show(args);
            Refresh();
            return __Usual._NIL;
        }

        public virtual __Usual FIELDGET(params __Usual[] args) => server == null ? __Usual._NIL : server.FIELDGET(args);
        public virtual __Usual FIELDPUT(params __Usual[] args) => server == null ? __Usual._NIL : server.FIELDPUT(args);

        public virtual __Usual GoTop(params __Usual[] args) => server?.GoTop() ?? __Usual._NIL;
        public virtual __Usual GoBottom(params __Usual[] args) => server?.GoBottom() ?? __Usual._NIL;
        public virtual __Usual SkipNext(params __Usual[] args) => server?.Skip(1) ?? __Usual._NIL;
        public virtual __Usual SkipPrevious(params __Usual[] args) => server?.Skip(-1) ?? __Usual._NIL;
        public virtual __Usual OK(params __Usual[] args) => __Usual._NIL;
        public virtual __Usual PreValidate(params __Usual[] args) => __Usual._NIL;
        public virtual __Usual EditFocusChange(params __Usual[] args) => __Usual._NIL;
        public virtual __Usual MouseButtonDoubleClick(params __Usual[] args) => __Usual._NIL;

        public override __Usual EndWindow(params __Usual[] args)
        {
            server?.clients.Remove(this);
            if (IsSubform) host.Parent?.Controls.Remove(host);
            return base.EndWindow(args);
        }

        public override __Usual NoIVarGet(string name)
        {
            if (server != null && server.FieldPos(name) > 0) return server.FIELDGET(name);
            return base.NoIVarGet(name);
        }
    }

    // A DataWindow shown as a modal dialog.
    public class DataDialog : DataWindow
    {
        public DataDialog(params __Usual[] args) : base(args) { form.StartPosition = WF.FormStartPosition.CenterScreen; }

        public override __Usual Show(params __Usual[] args) => ShowModal();
    }

    public class DataColumn : VObject
    {
        public string Name { get; }
        public __Usual Caption { get; set; }
        public __Usual Width { get; set; }
        public __Usual FieldSpec { get; set; } = __Usual._NIL;

        // a column of the owner's browser, showing the field of its name
        public DataColumn(DataWindow owner, string name, string caption = null, int width = 15) : this(name, caption, width)
        {
            ((DataBrowser)__Usual.ToObject(owner.Browser)).columns.Add(this);
        }

        internal DataColumn(string name, string caption, int width)
        {
            Name = name.ToUpperInvariant(); Caption = caption ?? name; Width = width;
        }
    }

    public class DataBrowser : VObject
    {
        internal readonly WF.DataGridView grid = new WF.DataGridView
        {
            Dock = WF.DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = WF.DataGridViewSelectionMode.CellSelect, MultiSelect = false, RowHeadersWidth = 24
        };
        internal readonly List<DataColumn> columns = new List<DataColumn>();
        private readonly List<DataColumn> shown = new List<DataColumn>();
        private SQLSelect server;
        private bool moving;
        private int currentColumn;

        internal DataBrowser(DataWindow owner)
        {
            // the user's click or key moves the server to the grid's row
            grid.CellClick += (s, e) => UserMoved();
            grid.KeyUp += (s, e) => UserMoved();
        }

        private void UserMoved()
        {
            if (moving || grid.CurrentCell == null || server == null) return;
            currentColumn = grid.CurrentCell.ColumnIndex;
            if (grid.CurrentCell.RowIndex + 1 != server.RecNo) server.GoTo(grid.CurrentCell.RowIndex + 1);
        }

        internal void Fill(SQLSelect s)
        {
            server = s;
            moving = true;
            try
            {
                grid.Rows.Clear(); grid.Columns.Clear(); shown.Clear();
                if (s == null) return;
                shown.AddRange(columns.Count > 0 ? columns : s.FieldNames.Select(n => new DataColumn(n, n, 15)));
                foreach (var c in shown) grid.Columns[grid.Columns.Add(c.Name, (string)c.Caption)].Width = Math.Max(40, Math.Min(400, (int)c.Width * 8));
                foreach (var row in s.Rows)
                    grid.Rows.Add(shown.Select(c => (object)(string)new __Usual(row[Math.Max(0, s.FieldPos(c.Name) - 1)])).ToArray());
            }
            finally { moving = false; }
        }

        internal void Select(int recno)
        {
            if (grid.Rows.Count == 0 || recno < 1 || recno > grid.Rows.Count) return;
            moving = true;
            try { grid.CurrentCell = grid.Rows[recno - 1].Cells[Math.Min(currentColumn, grid.Columns.Count - 1)]; }
            catch (InvalidOperationException) { }
            finally { moving = false; }
        }

        public __Usual CurrentColumn => shown.Count == 0 ? __Usual._NIL : (__Usual)shown[Math.Min(currentColumn, shown.Count - 1)];

        // the user puts the cursor into the column of this name
        public virtual __Usual SetColumnFocus(params __Usual[] args)
        {
            int i = shown.FindIndex(c => c.Name == ((string)args[0]).ToUpperInvariant());
            if (i >= 0) currentColumn = i;
            return i >= 0;
        }

        /// <summary>
        /// Does nothing with its argument in this stub, unlike VO's DataBrowser, where
        /// SetStandardStyle switches the browser to one of its standard display styles.
        /// </summary>
        public virtual __Usual SetStandardStyle(params __Usual[] args) => __Usual._NIL;
        public virtual __Usual SetFocus(params __Usual[] args) { grid.Focus(); return __Usual._NIL; }
    }
}
