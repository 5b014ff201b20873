/*
 * Captures keys for the keyboard activities. While the form is open every key pressed on it is
 * added, in order, to Keys as a VirtualKeyCode (the Windows virtual-key code that WinForms gives
 * as KeyCode); the label shows the keys so far. The keys are taken before any control handles
 * them, so Tab, Enter or Escape are captured too. The Accept button (clicked with the mouse) or
 * closing the window ends the capture; the caller shows the form as a dialog and then reads Keys.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using KeyCaptureForm.Structs;

namespace KeyCaptureForm
{
    public class KeyCaptureForm : Form
    {
        private Label CaptionLabel;
        private Button AcceptButtonControl;

        public List<VirtualKeyCode> Keys { get; } = new List<VirtualKeyCode>();

        public KeyCaptureForm()
        {
            InitializeComponent();
        }

        protected override bool ProcessCmdKey(ref Message msg, System.Windows.Forms.Keys keyData)
        {
            Keys.Add((VirtualKeyCode)(int)(keyData & System.Windows.Forms.Keys.KeyCode));
            CaptionLabel.Text = string.Join(" + ", Keys);
            return true;
        }

        private void InitializeComponent()
        {
            this.CaptionLabel = new Label();
            this.AcceptButtonControl = new Button();
            this.SuspendLayout();
            this.CaptionLabel.Dock = DockStyle.Fill;
            this.CaptionLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.CaptionLabel.Text = "Press the keys to capture, then Accept";
            this.AcceptButtonControl.Dock = DockStyle.Bottom;
            this.AcceptButtonControl.Height = 30;
            this.AcceptButtonControl.Text = "Accept";
            this.AcceptButtonControl.DialogResult = DialogResult.OK;
            this.ClientSize = new Size(400, 120);
            this.Controls.Add(this.CaptionLabel);
            this.Controls.Add(this.AcceptButtonControl);
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Key capture";
            this.ResumeLayout(false);
        }
    }
}
