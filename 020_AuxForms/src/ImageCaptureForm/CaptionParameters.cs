/*
 * Holds the key bindings and a key callback; ImageCaptureForm turns each property, by name, into a
 * parameter of the Caption Blazor component, so the names must match that component's parameters.
 */
namespace ImageCaptureForm
{
    public class CaptionParameters
    {
        public System.Windows.Forms.Keys KeyConfirmCapture { get; set; }
        public System.Windows.Forms.Keys KeyCaptureMainImage { get; set; }
        public System.Windows.Forms.Keys KeyCaptureArea { get; set; }
        public System.Windows.Forms.Keys KeyCaptureAnchor { get; set; }
        public System.Windows.Forms.Keys KeyRestart { get; set; }
        public System.Windows.Forms.Keys KeyWait { get; set; }
        public System.Windows.Forms.Keys KeyExpand { get; set; }
        public System.Windows.Forms.Keys KeyChangeScreen { get; set; }
        public System.Windows.Forms.Keys KeyHideCaption { get; set; }
        public System.Windows.Forms.Keys KeyUp { get; set; }
        public System.Windows.Forms.Keys KeyDown { get; set; }
        public System.Windows.Forms.Keys KeyLeft { get; set; }
        public System.Windows.Forms.Keys KeyRight { get; set; }
        /// <summary>
        /// Called with a key to run it through the form's KeyDown handler, so keys pressed in the
        /// web view act like form keys.
        /// </summary>
        public Action<System.Windows.Forms.Keys> KeyPressed { get; set; }
    }
}
