/*
 * Builds a small fixed-size dialog entirely in code, with a text box, an error label and an OK
 * button that is also the accept button, so both Enter and a click run Confirm. The caller reads
 * ImageName after a DialogResult of OK; if the dialog is closed any other way, ImageName stays
 * null.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AuxForms
{
    /// <summary>
    /// Asks for the name of a newly captured image; taken and invalid names are refused
    /// </summary>
    public class ImageNameSelectionForm : Form
    {
        public string ImageName { get; private set; }
        private readonly List<string> TakenNames;
        private readonly TextBox NameTextBox = new() { Location = new Point(12, 12), Width = 260 };
        private readonly Label ErrorLabel = new() { Location = new Point(12, 40), Width = 260, ForeColor = Color.DarkRed };
        private readonly Button OkButton = new() { Text = "OK", Location = new Point(197, 66) };

        public ImageNameSelectionForm(List<string> takenNames)
        {
            // A null list means no names are taken; a given list is kept by reference, so later
            // changes by the caller are seen.
            TakenNames = takenNames ?? new List<string>();
            Text = "Image name";
            ClientSize = new Size(284, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            AcceptButton = OkButton;
            OkButton.Click += (s, e) => Confirm();
            Controls.AddRange(new Control[] { NameTextBox, ErrorLabel, OkButton });
        }

        private void Confirm()
        {
            string name = NameTextBox.Text.Trim();
            // Surrounding spaces are trimmed first; an empty result, or a character the platform
            // forbids in file names such as /, is refused.
            if (name == "" || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                ErrorLabel.Text = "Invalid name";
            else if (TakenNames.Contains(name))
                ErrorLabel.Text = "Name already in use";
            else
            {
                // Reached only for a valid name not in TakenNames, compared case-sensitively: with
                // Logo taken, logo is accepted.
                ImageName = name;
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
