// Stand-in for the DevExpress WinForms suite: the wizard, one page at a time with a header and the command buttons.
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWizard
{
    public class WizardControl : Control, ISupportInitialize
    {
        private const int HeaderHeight = 72;
        private const int ButtonBarHeight = 48;
        private readonly SimpleButton prevButton = new SimpleButton { Text = "< Zurück" };
        private readonly SimpleButton nextButton = new SimpleButton { Text = "Weiter >" };
        /// <summary>
        /// The cancel and finish buttons raise no event when clicked in this stub, unlike
        /// DevExpress, whose wizard has CancelClick and FinishClick events.
        /// </summary>
        private readonly SimpleButton cancelButton = new SimpleButton { Text = "Abbrechen" };
        private readonly SimpleButton finishButton = new SimpleButton { Text = "Fertig stellen" };
        private BaseWizardPage selectedPage;
        private bool buttonsCustomized;

        public event EventHandler<WizardCommandButtonClickEventArgs> NextClick;
        public event EventHandler<WizardCommandButtonClickEventArgs> PrevClick;
        public event EventHandler<CustomizeCommandButtonsEventArgs> CustomizeCommandButtons;

        public WizardPageCollection Pages { get; }
        public Image HeaderImage { get; set; }
        public ImageLayout ImageLayout { get; set; }
        public bool ShowHeaderImage { get; set; }

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            foreach (var button in new[] { prevButton, nextButton, finishButton, cancelButton })
            {
                button.Size = new Size(100, 26);
                Controls.Add(button);
            }
            // Clicking next or back only raises the event in this stub. Handled is never read and
            // SelectedPage never changes, unlike DevExpress, which moves to the adjacent page
            // unless a handler sets Handled.
            nextButton.Click += (_, __) => NextClick?.Invoke(this, new WizardCommandButtonClickEventArgs());
            prevButton.Click += (_, __) => PrevClick?.Invoke(this, new WizardCommandButtonClickEventArgs());
        }

        public BaseWizardPage SelectedPage
        {
            get => selectedPage ?? Pages.FirstOrDefault();
            set
            {
                selectedPage = value;
                foreach (var page in Pages)
                    page.Visible = page == value;
                UpdateButtons();
                PerformLayout();
                Invalidate();
            }
        }

        internal void UpdateButtons()
        {
            var page = SelectedPage;
            prevButton.Visible = !(page is WelcomeWizardPage);
            nextButton.Visible = !(page is CompletionWizardPage);
            finishButton.Visible = page is CompletionWizardPage;
            nextButton.Enabled = page?.AllowNext ?? true;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            SelectedPage = SelectedPage;
            if (buttonsCustomized)
                return;
            buttonsCustomized = true;
            CustomizeCommandButtons?.Invoke(this, new CustomizeCommandButtonsEventArgs(prevButton, nextButton, cancelButton, finishButton));
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var x = Width - 12;
            foreach (var button in new[] { cancelButton, finishButton, nextButton, prevButton }.Where(b => b.Visible))
            {
                x -= button.Width + (button == cancelButton ? 0 : 12);
                button.Location = new Point(x, Height - ButtonBarHeight + (ButtonBarHeight - button.Height) / 2);
            }
            if (SelectedPage != null)
                SelectedPage.Bounds = new Rectangle(16, HeaderHeight + 8, Width - 32, Height - HeaderHeight - ButtonBarHeight - 16);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var page = SelectedPage;
            e.Graphics.FillRectangle(SystemBrushes.Window, 0, 0, Width, HeaderHeight);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, HeaderHeight, Width, HeaderHeight);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - ButtonBarHeight, Width, Height - ButtonBarHeight);
            var imageWidth = ShowHeaderImage && HeaderImage != null ? HeaderImage.Width + 16 : 0;
            if (imageWidth > 0)
                e.Graphics.DrawImage(HeaderImage, Width - imageWidth, (HeaderHeight - HeaderImage.Height) / 2);
            if (page == null)
                return;
            using var titleFont = new Font(Font.FontFamily, page is WizardPage ? 10f : 13f, FontStyle.Bold);
            TextRenderer.DrawText(e.Graphics, page.Text, titleFont, new Point(16, 10), SystemColors.ControlText);
            TextRenderer.DrawText(e.Graphics, page.DescriptionText, Font, new Rectangle(32, 34, Width - 48 - imageWidth, HeaderHeight - 36), SystemColors.ControlText, TextFormatFlags.WordBreak);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class WizardPageCollection : Collection<BaseWizardPage>
    {
        private readonly WizardControl owner;

        public WizardPageCollection(WizardControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(IEnumerable<BaseWizardPage> pages)
        {
            foreach (var page in pages)
                Add(page);
        }

        protected override void InsertItem(int index, BaseWizardPage item)
        {
            base.InsertItem(index, item);
            item.Owner = owner;
            if (!owner.Controls.Contains(item))
                owner.Controls.Add(item);
        }
    }

    public class BaseWizardPage : Panel
    {
        private bool allowNext = true;

        internal WizardControl Owner { get; set; }
        public string DescriptionText { get; set; }

        [Browsable(true)]
        public override string Text
        {
            get => base.Text;
            set => base.Text = value;
        }

        public bool AllowNext
        {
            get => allowNext;
            set
            {
                allowNext = value;
                if (Owner?.SelectedPage == this)
                    Owner.UpdateButtons();
            }
        }
    }

    public class WizardPage : BaseWizardPage
    {
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
        public string IntroductionText { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, IntroductionText, Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak);
        }
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        public string FinishText { get; set; }
        public string ProceedText { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, FinishText, Font, new Point(0, 0), ForeColor);
            TextRenderer.DrawText(e.Graphics, ProceedText, Font, new Rectangle(0, Height - 30, Width, 30), ForeColor, TextFormatFlags.WordBreak);
        }
    }

    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class CustomizeCommandButtonsEventArgs : EventArgs
    {
        public CustomizeCommandButtonsEventArgs(SimpleButton prev, SimpleButton next, SimpleButton cancel, SimpleButton finish)
        {
            PrevButton = new WizardCommandButton(prev);
            NextButton = new WizardCommandButton(next);
            CancelButton = new WizardCommandButton(cancel);
            FinishButton = new WizardCommandButton(finish);
        }

        public WizardCommandButton PrevButton { get; }
        public WizardCommandButton NextButton { get; }
        public WizardCommandButton CancelButton { get; }
        public WizardCommandButton FinishButton { get; }
    }

    public class WizardCommandButton
    {
        public WizardCommandButton(SimpleButton button)
        {
            Button = button;
        }

        public SimpleButton Button { get; }
    }
}
