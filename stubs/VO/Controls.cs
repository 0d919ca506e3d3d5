// Stand-in for the VO controls on System.Windows.Forms. Each control is named (its HyperLabel name);
// a PushButton calls its owner's method of that name; an edit getting focus calls the owner's EditFocusChange;
// a user's edit calls its PreValidate once, when focus leaves the control or a menu item or button is chosen.
using System;
using XSharp;
using WF = System.Windows.Forms;
using RT = XSharp.RT.Functions;

namespace VO
{
    public class Control : VObject
    {
        internal WF.Control ctl;
        internal bool setting;
        internal bool hidden;          // hidden by the program: the form view leaves it hidden
        private static Control edited; // holds a user's edit that PreValidate has not seen
        public Window Owner { get; }
        public string Name { get; }
        public __Usual FieldSpec { get; set; } = __Usual._NIL;

        protected Control(Window owner, string name, WF.Control c, int width, int height = 22)
        {
            Owner = owner; Name = name.ToUpperInvariant(); ctl = c;
            c.Name = name; c.Width = width; c.Height = height;
            c.Enter += (s, e) => Entered();
            if (c is WF.TextBoxBase || c is WF.ComboBox) c.TextChanged += (s, e) => Edited();
            c.Leave += (s, e) => Left();
            owner.Place(this);
        }

        // as in VO, only an edit control's focus is an EditFocusChange
        private void Entered() { if (ctl is WF.TextBoxBase && RT.IsMethod(Owner, "EditFocusChange")) RT.Send(Owner, "EditFocusChange", new EditFocusChangeEvent(this, true)); }

        internal void Edited() { if (!setting) edited = this; }

        private void Left() { if (edited == this) ValidateEdit(); }

        // the owner's PreValidate for the edit not yet validated
        internal static void ValidateEdit()
        {
            var c = edited;
            edited = null;
            if (c != null && RT.IsMethod(c.Owner, "PreValidate")) RT.Send(c.Owner, "PreValidate");
        }

        public __Symbol NameSym => new __Symbol(Name);

        internal string Display(__Usual v)
        {
            object o = __Usual.ToObject(v);
            if (o is bool b) return b ? ".T." : ".F.";
            if (v != null && (o is double || o is long || o is int) && __Usual.ToObject(FieldSpec) is FieldSpec fs)
                return XSharp.Core.Functions.AllTrim(RT.Str(v, fs.Length, fs.Decimals == 0 && o is double ? 2 : fs.Decimals));
            return (string)v;
        }

        private bool numeric;       // holds a number: Value answers it as one

        public virtual __Usual Value
        {
            get => numeric ? RT.Val(ctl.Text) : (__Usual)ctl.Text;
            set
            {
                object o = __Usual.ToObject(value);
                numeric = o is double || o is long || o is int;
                setting = true; try { ctl.Text = Display(value); } finally { setting = false; }
            }
        }

        public virtual __Usual TextValue { get => ctl.Text; set => Value = value; }
        public virtual __Usual CurrentText { get => ctl.Text; set => Value = value; }
        public virtual __Usual Caption { get => ctl.Text; set => Value = value; }

        public virtual __Usual Hide(params __Usual[] args) { hidden = true; ctl.Visible = false; return __Usual._NIL; }
        public virtual __Usual Show(params __Usual[] args) { hidden = false; ctl.Visible = true; return __Usual._NIL; }
        public virtual __Usual SetFocus(params __Usual[] args) { ctl.Focus(); return __Usual._NIL; }
        public virtual __Usual IsVisible(params __Usual[] args) => ctl.Visible;
        public virtual __Usual Disable(params __Usual[] args) { ctl.Enabled = false; return __Usual._NIL; }
        public virtual __Usual Enable(params __Usual[] args) { ctl.Enabled = true; return __Usual._NIL; }

        // a user's typing: into the control, the old text selected and typed over key by key, then out of it
        public void Type(string text)
        {
            if (!ctl.Enabled || !ctl.Visible) throw new InvalidOperationException(Name + " cannot be typed into");
            Entered();
            ctl.Text = "";
            foreach (char k in text) ctl.Text += k;
            Left();
        }
    }

    public class EditFocusChangeEvent : VObject
    {
        public Control Control { get; }
        public bool GotFocus { get; }
        public string Name => Control.Name;
        public EditFocusChangeEvent(Control c, bool got) { Control = c; GotFocus = got; }
    }

    public class FixedText : Control
    {
        public FixedText(Window owner, string name, string text, int width = 170) : base(owner, name, new WF.Label(), width) { Value = text; }
    }

    public class SingleLineEdit : Control
    {
        public SingleLineEdit(Window owner, string name, int width = 250) : this(owner, name, new WF.TextBox(), width, 22) { }
        protected SingleLineEdit(Window owner, string name, WF.TextBox box, int width, int height) : base(owner, name, box, width, height) { }
        // ES_PASSWORD: the characters typed show as '*'
        public virtual __Usual SetStyle(params __Usual[] args)
        {
            // Only the ES_PASSWORD bit is acted on, and only to turn it on. Other bits and any
            // second argument are ignored in this stub, unlike VO's SetStyle(kStyle, lEnable),
            // which applies the given style and removes it when lEnable is FALSE.
            if (((int)args[0] & VOWin32APILibrary.Functions.ES_PASSWORD) != 0) ((WF.TextBox)ctl).PasswordChar = '*';
            return __Usual._NIL;
        }
        public virtual bool ReadOnly { get => ((WF.TextBoxBase)ctl).ReadOnly; set => ((WF.TextBoxBase)ctl).ReadOnly = value; }
    }

    public class MultiLineEdit : SingleLineEdit
    {
        // multi-line before it is placed: the layout moves down by its real height
        public MultiLineEdit(Window owner, string name, int width = 400, int height = 60)
            : base(owner, name, new WF.TextBox { Multiline = true }, width, height) { }
    }

    public class ComboBox : Control
    {
        public ComboBox(Window owner, string name, int width = 250) : base(owner, name, new WF.ComboBox(), width) { }
        /// <summary>
        /// Only the item text is used, and the item always goes last. A position or return value
        /// given as later arguments is ignored in this stub, unlike VO's AddItem(cItem,
        /// nItemNumber, uRetValue), which inserts at nItemNumber and keeps uRetValue as the item's
        /// value.
        /// </summary>
        public virtual __Usual AddItem(params __Usual[] args) { ((WF.ComboBox)ctl).Items.Add((string)args[0]); return __Usual._NIL; }
    }

    public class CheckBox : Control
    {
        public CheckBox(Window owner, string name, string text, int width = 250) : base(owner, name, new WF.CheckBox(), width)
        {
            ctl.Text = text;
            ((WF.CheckBox)ctl).CheckedChanged += (s, e) => Edited();
        }
        public virtual bool Checked { get => ((WF.CheckBox)ctl).Checked; set { setting = true; ((WF.CheckBox)ctl).Checked = value; setting = false; } }
        // a logic, or the '.T.'/'.F.' text of a field
        public override __Usual Value
        {
            get => Checked;
            set => Checked = __Usual.ToObject(value) is string s ? s.Trim().ToUpperInvariant().TrimStart('.').StartsWith("T") : (bool)value;
        }
    }

    public class PushButton : Control
    {
        public PushButton(Window owner, string name, string text, int width = 140) : base(owner, name, new WF.Button(), width, 26)
        {
            ctl.Text = text;
            ctl.Click += (s, e) => Click();
        }
        public void Click() { ValidateEdit(); if (RT.IsMethod(Owner, Name)) RT.Send(Owner, Name); }
    }

    public class GroupBox : Control
    {
        public GroupBox(Window owner, string name, string text, int width = 400) : base(owner, name, new WF.Label { ForeColor = System.Drawing.Color.DimGray }, width) { ctl.Text = text; }
    }

    public class ListViewColumn : VObject
    {
        public __Usual NameSym { get; set; } = __Usual._NIL;
        public __Usual Width { get; set; } = 10;
        public __Usual Caption { get; set; } = "";
        public __Usual Alignment { get; set; } = 0;
    }

    public class ListView : Control
    {
        public ListView(Window owner, string name, int width = 500, int height = 200)
            : base(owner, name, new WF.ListView { View = WF.View.Details }, width, height) { }

        public virtual __Usual AddColumn(params __Usual[] args)
        {
            var c = (ListViewColumn)__Usual.ToObject(args[0]);
            ((WF.ListView)ctl).Columns.Add(new WF.ColumnHeader
            {
                Name = (string)c.NameSym, Text = (string)c.Caption, Width = (int)c.Width * 8,
                TextAlign = (int)c.Alignment == 1 ? WF.HorizontalAlignment.Right : WF.HorizontalAlignment.Left
            });
            return true;
        }

        public WF.ListView.ColumnHeaderCollection Columns => ((WF.ListView)ctl).Columns;
    }
}
