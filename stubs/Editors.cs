// A plain stand-in for the host's editor controls: small WinForms controls with only the members
// that the options page calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.DXCore.Controls.Utils;
using DevExpress.DXCore.Controls.XtraEditors.Controls;
using DevExpress.DXCore.Controls.XtraEditors.Repository;

namespace DevExpress.DXCore.Controls.XtraEditors
{
    public enum LabelAutoSizeMode { Horizontal, Vertical }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; private set; }

        public object EditValue
        {
            get { return Checked; }
            // A value that is not a bool throws an exception in this stub. The library's CheckEdit
            // accepts any object as EditValue and compares it with its ValueChecked and
            // ValueUnchecked settings.
            set { Checked = (bool)value; }
        }

        protected override void OnClick(EventArgs e)
        {
            // A radio-style box stays checked when it is clicked again.
            if (Properties.CheckStyle == CheckStyles.Radio && Checked)
                return;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            // Checking a radio-style box unchecks the others of its group on the same parent.
            if (Checked && Properties.CheckStyle == CheckStyles.Radio && Parent != null)
            {
                foreach (Control control in Parent.Controls)
                {
                    CheckEdit other = control as CheckEdit;
                    if (other != null && other != this && other.Properties.CheckStyle == CheckStyles.Radio
                        && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex)
                        other.Checked = false;
                }
            }
            base.OnCheckedChanged(e);
        }
    }

    public class ButtonEdit : TextBox
    {
        public ButtonEdit()
        {
            Properties = new RepositoryItemButtonEdit();
        }

        public RepositoryItemButtonEdit Properties { get; private set; }

        public object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; private set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            // Vertical keeps the given width and wraps the text inside it.
            set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.Vertical; }
        }
    }

    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            // Properties.MinValue and MaxValue are the range; a value outside it is clamped.
            Properties = new RepositoryItemSpinEdit(this);
        }

        public RepositoryItemSpinEdit Properties { get; private set; }

        public new decimal Value
        {
            get { return base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        public decimal EditValue
        {
            get { return Value; }
            set { Value = value; }
        }
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            // The stub fixes the list style, so no free text can be typed. The library's
            // ComboBoxEdit allows typed text by default unless its text edit style is changed.
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get; private set; }
    }
}

namespace DevExpress.DXCore.Controls.XtraEditors.Controls
{
    public enum CheckStyles { Standard, Radio }

    public enum ButtonPredefines { Combo }

    public class EditorButton
    {
        public EditorButton()
        {
        }

        /// <summary>
        /// The kind argument is ignored here. The library's constructor sets the button's Kind from
        /// it.
        /// </summary>
        public EditorButton(ButtonPredefines kind)
        {
        }
    }
}

namespace DevExpress.DXCore.Controls.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly Control owner;

        public RepositoryItemCheckEdit(Control owner)
        {
            this.owner = owner;
            RadioGroupIndex = -1;
        }

        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }

        public CheckStyles CheckStyle { get; set; }
        public int RadioGroupIndex { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        private readonly List<EditorButton> buttons = new List<EditorButton>();

        public List<EditorButton> Buttons
        {
            get { return buttons; }
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private readonly NumericUpDown owner;

        public RepositoryItemSpinEdit(NumericUpDown owner)
        {
            this.owner = owner;
        }

        public decimal MinValue
        {
            get { return owner.Minimum; }
            set { owner.Minimum = value; }
        }

        public decimal MaxValue
        {
            get { return owner.Maximum; }
            set { owner.Maximum = value; }
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBox owner;

        public RepositoryItemComboBox(ComboBox owner)
        {
            this.owner = owner;
        }

        public ComboBox.ObjectCollection Items
        {
            get { return owner.Items; }
        }
    }
}

namespace DevExpress.DXCore.Controls.Utils
{
    public enum WordWrap { Default, Wrap }

    public class AppearanceObject
    {
        public AppearanceObject(Control owner)
        {
            Options = new AppearanceOptions(owner, this);
            TextOptions = new TextOptions();
        }

        public Font Font { get; set; }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
    }

    public class AppearanceOptions
    {
        private readonly Control owner;
        private readonly AppearanceObject appearance;
        private bool useFont;

        public AppearanceOptions(Control owner, AppearanceObject appearance)
        {
            this.owner = owner;
            this.appearance = appearance;
        }

        public bool UseFont
        {
            get { return useFont; }
            // The control shows the appearance's font while this is on, else its parent's.
            set { useFont = value; owner.Font = value ? appearance.Font : null; }
        }

        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public WordWrap WordWrap { get; set; }
    }
}
