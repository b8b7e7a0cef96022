// Stand-in for the DevExpress WinForms suite: the property grid and the fluent splash screen.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraVerticalGrid
{
    public class PropertyGridControl : PropertyGrid
    {
    }
}

namespace DevExpress.XtraSplashScreen
{
    public enum FluentLoadingIndicatorType
    {
        Dots,
    }

    public enum SplashFormStartPosition
    {
        Default,
        Manual,
    }

    public enum FluentSplashScreenCommand
    {
        UpdateOptions,
    }

    public class FluentSplashScreenOptions
    {
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string LeftFooter { get; set; }
        public AppearanceObject AppearanceTitle { get; } = new AppearanceObject();
        public AppearanceObject AppearanceRightFooter { get; } = new AppearanceObject();
        public AppearanceObject AppearanceLeftFooter { get; } = new AppearanceObject();
        public FluentLoadingIndicatorType LoadingIndicatorType { get; set; }
        public Color OpacityColor { get; set; } = Color.DimGray;
        public int Opacity { get; set; } = 255;
    }

    public class SplashScreenManager
    {
        private readonly Form form;
        private readonly Label subtitle;

        private SplashScreenManager(FluentSplashScreenOptions options, Point location)
        {
            form = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                TopMost = true,
                Size = new Size(480, 260),
                BackColor = options.OpacityColor,
                ForeColor = Color.White,
                StartPosition = location.IsEmpty ? FormStartPosition.CenterScreen : FormStartPosition.Manual,
                Location = location,
            };
            var font = form.Font;
            form.Controls.Add(new Label { Text = options.Title, Font = new Font(font.FontFamily, font.Size + options.AppearanceTitle.FontSizeDelta / 2f), Bounds = new Rectangle(24, 40, 440, 80) });
            form.Controls.Add(subtitle = new Label { Text = options.Subtitle, Bounds = new Rectangle(28, 130, 440, 24) });
            form.Controls.Add(new Label { Text = options.LeftFooter, Font = new Font(font.FontFamily, font.Size + options.AppearanceLeftFooter.FontSizeDelta), Bounds = new Rectangle(28, 220, 300, 24) });
        }

        public static SplashScreenManager Default { get; private set; }

        public bool IsSplashFormVisible => form.Visible;

        /// <summary>
        /// This stub shows the splash form on the calling thread and pumps messages with DoEvents,
        /// unlike DevExpress, which runs it on its own thread. The parent form, the fade flags,
        /// throwExceptionIfAlreadyOpened and startPos are ignored.
        /// </summary>
        public static void ShowFluentSplashScreen(FluentSplashScreenOptions options, Form parentForm, object splashFormParameters, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened, SplashFormStartPosition startPos, Point location)
        {
            Default = new SplashScreenManager(options, location);
            Default.form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// The command is ignored here, and only the subtitle is taken from the new options.
        /// </summary>
        public void SendCommand(Enum command, object parameter)
        {
            if (parameter is FluentSplashScreenOptions options)
            {
                subtitle.Text = options.Subtitle;
                Application.DoEvents();
            }
        }

        public static void CloseForm()
        {
            Default?.form.Close();
            Default = null;
        }
    }
}
