// Stand-in for DevExpress's wizard (XtraWizard) and wait form (XtraSplashScreen, XtraWaitForm), built
// on plain Windows Forms: the wizard shows one page at a time above Back, Next, Finish and Cancel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWizard
{
    public enum WizardStyle
    {
        WizardStandard,
        WizardAero
    }

    public class BaseWizardPage : Panel
    {
        public string DescriptionText { get; set; }
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
    }

    public class WizardPage : BaseWizardPage
    {
    }

    public class CompletionWizardPage : BaseWizardPage
    {
    }

    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage page)
        {
            Page = page;
        }

        public BaseWizardPage Page { get; }
    }

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage page)
        {
            Page = page;
        }

        public BaseWizardPage Page { get; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class WizardControl : Control, ISupportInitialize
    {
        private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 44, Padding = new Padding(8, 8, 0, 0) };
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
        private readonly Button _cancel = new Button { Text = "Cancel" };
        private readonly Button _finish = new Button { Text = "Finish" };
        private readonly Button _next = new Button { Text = "Next >" };
        private readonly Button _back = new Button { Text = "< Back" };
        private int _selected = -1;

        public WizardControl()
        {
            _buttons.Controls.AddRange(new Control[] { _cancel, _finish, _next, _back });
            Controls.Add(_title);
            Controls.Add(_buttons);
            _back.Click += (sender, e) => Move(-1);
            _next.Click += (sender, e) => SetNextPage();
            _finish.Click += (sender, e) => FinishClick?.Invoke(this, new CancelEventArgs());
            _cancel.Click += (sender, e) => CancelClick?.Invoke(this, new CancelEventArgs());
        }

        public List<BaseWizardPage> Pages { get; } = new List<BaseWizardPage>();
        public WizardStyle WizardStyle { get; set; }
        public BaseWizardPage SelectedPage => _selected < 0 ? null : Pages[_selected];

        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;

        public void BeginInit() { }

        public void EndInit()
        {
            foreach (var page in Pages)
            {
                page.Dock = DockStyle.Fill;
                page.Visible = false;
            }
            _selected = -1;
            Show(0);
        }

        /// <summary>
        /// Moves to the next page unless a SelectedPageChanging handler cancels.
        /// </summary>
        public void SetNextPage()
        {
            Move(1);
        }

        private void Move(int step)
        {
            var index = _selected + step;
            if (index < 0 || index >= Pages.Count)
            {
                return;
            }
            var changing = new WizardPageChangingEventArgs(Pages[index]);
            SelectedPageChanging?.Invoke(this, changing);
            if (!changing.Cancel)
            {
                Show(index);
                SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(Pages[index]));
            }
        }

        private void Show(int index)
        {
            if (_selected >= 0)
            {
                Pages[_selected].Visible = false;
            }
            _selected = index;
            var page = Pages[index];
            page.Visible = true;
            page.BringToFront();
            _title.Text = page.Text + (string.IsNullOrEmpty(page.DescriptionText) ? "" : Environment.NewLine + page.DescriptionText);
            _back.Enabled = index > 0;
            _next.Visible = index < Pages.Count - 1;
            _finish.Visible = page is CompletionWizardPage;
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    public class WaitForm : XtraForm
    {
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>
    /// Shows a wait form of the given type over the parent form while work runs.
    /// </summary>
    public class SplashScreenManager : Component
    {
        private readonly Form _parent;
        private readonly Type _waitFormType;
        private Form _waitForm;

        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut)
        {
            _parent = parentForm;
            _waitFormType = waitFormType;
        }

        public void ShowWaitForm()
        {
            if (_waitForm == null)
            {
                _waitForm = (Form)Activator.CreateInstance(_waitFormType);
                _waitForm.StartPosition = FormStartPosition.CenterParent;
                _waitForm.Show(_parent);
                _waitForm.Refresh();
            }
        }

        public void CloseWaitForm()
        {
            _waitForm?.Close();
            _waitForm = null;
        }
    }
}
