// Stand-in for DevExpress's form, button, text box and label (XtraEditors), built on plain Windows
// Forms. Settings that only change looks are kept and ignored.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        Default,
        True,
        False
    }

    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public WordWrap WordWrap { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
        }

        public FormIconOptions IconOptions { get; }
    }

    public class FormIconOptions
    {
        private readonly Form _form;

        public FormIconOptions(Form form)
        {
            _form = form;
        }

        public Icon Icon
        {
            get => _form.Icon;
            set => _form.Icon = value;
        }

        public bool ShowIcon
        {
            get => _form.ShowIcon;
            set => _form.ShowIcon = value;
        }
    }

    public class SimpleButton : Button
    {
    }

    public class LabelControl : Label
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit { Owner = this };
        }

        public RepositoryItemTextEdit Properties { get; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Settings of a text editor: of a TextEdit, or of a grid column's cells.
    /// </summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private bool _readOnly;
        internal TextBox Owner;

        public bool ReadOnly
        {
            get => _readOnly;
            set
            {
                _readOnly = value;
                if (Owner != null)
                {
                    Owner.ReadOnly = value;
                }
            }
        }

        public char PasswordChar { get; set; }
    }

    /// <summary>
    /// A multi-line text editor: its grid column wraps its text.
    /// </summary>
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
    }
}
