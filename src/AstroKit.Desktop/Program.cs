namespace AstroKit.Desktop;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        ApplicationConfiguration.Initialize();

        // Changing the language closes the window and opens a new one in the new language;
        // keeping the size and place stops it jumping.
        Rectangle? remembered = null;
        FormWindowState state = FormWindowState.Normal;
        // One window per language. The loop ends when a window closes for any other reason.
        while (true)
        {
            var form = new MainForm();
            if (remembered is { } bounds)
            {
                // Manual, or the window manager centres the second copy again
                form.StartPosition = FormStartPosition.Manual;
                // Bounds before state, so a maximised window restores to the remembered size.
                form.Bounds = bounds;
                form.WindowState = state;
            }

            Application.Run(form);
            if (!form.LanguageChanged)
            {
                break;
            }
            remembered = form.LastBounds;
            state = form.LastState;
        }
    }
}
