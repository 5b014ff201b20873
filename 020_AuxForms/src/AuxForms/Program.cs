/*
 * Starts the app straight into a capture form with no localizer and no taken names.
 */
namespace AuxForms
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.Run(new ImageCaptureForm(null, new List<string>()));
        }
    }
}
