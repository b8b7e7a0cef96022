/*
 * Shows, updates and hides a DevExpress fluent splash screen through SplashScreenManager. The
 * latest status text is kept in a field and every options object is rebuilt from it, so an update
 * keeps the fixed title, footer and colours.
 */
using System.Drawing;
using DevExpress.XtraSplashScreen;
using VELVORA.Core.Contracts;

namespace BelsatecViewer;

public class SplashScreen : ISplashScreen
{
    private string statusText = "";

    /// <summary>
    /// Starts from CreateStatusOptions so the subtitle always carries the current statusText.
    /// </summary>
    private FluentSplashScreenOptions CreateOptions()
    {
        var options = CreateStatusOptions();
        options.AppearanceTitle.FontSizeDelta = 40;
        options.AppearanceRightFooter.FontSizeDelta = 3;
        options.LeftFooter = "Beispiel Software AG";
        options.AppearanceLeftFooter.FontSizeDelta = 3;
        options.LoadingIndicatorType = FluentLoadingIndicatorType.Dots;
        options.OpacityColor = Color.FromArgb(0, 173, 173);
        options.Opacity = 190;
        options.Title = "BELSATEC Viewer";
        return options;
    }

    public void Show()
    {
        // Only opens a splash when none is visible, so repeated calls do not stack a second one.
        if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
        {
            SplashScreenManager.ShowFluentSplashScreen(CreateOptions(), null, null, true, true, true, SplashFormStartPosition.Default, default(Point));
        }
    }

    public void Hide()
    {
        if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
        {
            SplashScreenManager.CloseForm();
        }
    }

    public void SetText(string text)
    {
        statusText = text;
        var options = CreateOptions();
        // With no active splash the text is only stored, and it appears as the subtitle on the
        // next Show.
        SplashScreenManager.Default?.SendCommand(FluentSplashScreenCommand.UpdateOptions, options);
    }

    private FluentSplashScreenOptions CreateStatusOptions()
    {
        return new FluentSplashScreenOptions { Subtitle = statusText };
    }
}
