/*
 * Lets the user pick a screen point from a still image of the screen. On load the form hides,
 * captures the screen into a bitmap, shows it in a picture box that fills the form, and then
 * maximizes. Each mouse move stores the pointer position in Coordinates and invalidates the
 * picture box, whose Paint handler draws crosshair lines and a position label over the image. A
 * left click stores the clicked point and closes; a right click just closes, and the caller then
 * reads CoordinatesString.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelectCoordinates
{
    public class SelectCoordinatesForm : Form
    {
        private Label CaptionLabel;
        private PictureBox PictureBoxImage;

        public string CoordinatesString
        {
            get
            {
                // Joins X and Y with a semicolon, so a point at (120, 45) gives "120;45".
                return $"{Coordinates.X};{Coordinates.Y}";
            }
        }

        /// <summary>
        /// Shared by the mouse handlers and Paint; it holds the last hovered point until a left
        /// click sets the picked one.
        /// </summary>
        private Point Coordinates = new Point(0, 0);
        private readonly Brush CoordinatesTextBrush = new SolidBrush(Color.Black);
        /// <summary>
        /// Alpha 50 keeps the label background mostly see-through, and the alpha of 150 below keeps
        /// the crosshair partly see-through.
        /// </summary>
        private readonly Brush CoordinatesAreaBrush = new SolidBrush(Color.FromArgb(50, 50, 200, 50));
        private readonly Pen CursorLinesPen = new Pen(new SolidBrush(Color.FromArgb(150, 200, 20, 20)));
        private readonly Font CoordinatesFont = new Font(FontFamily.GenericMonospace, 10);
  
        private System.ComponentModel.IContainer components = null;

        public SelectCoordinatesForm()
        {
            InitializeComponent();
        }

        ///// VIEW EVENTS /////

        private void SelectCoordinatesForm_Load(object sender, EventArgs e)
        {
            // make empty form
            this.WindowState = FormWindowState.Minimized;
            // Hidden before capturing so the screenshot shows the screen without this form over
            // it.
            this.Visible = false;

            // capture screen
            Bitmap ScreenShot = ScreenCapture();
            PictureBoxImage.Image = ScreenShot;

            // make full screen image
            this.Visible = true;
            this.WindowState = FormWindowState.Maximized;
        }

        private void PictureBoxImage_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.Close();
            }
            else if (e.Button == MouseButtons.Left)
            {
                Coordinates = e.Location;
                this.Close();
            }
        }

        private void PictureBoxImage_MouseMove(object sender, MouseEventArgs e)
        {
            Coordinates = e.Location;
            // Invalidate queues a Paint so the overlay is redrawn at the new position.
            PictureBoxImage.Invalidate();
        }

        private void PictureBoxImage_Paint(object sender, PaintEventArgs e)
        {
            PaintCursorLines(e, Coordinates);
            PaintCursorCoordinates(e, Coordinates);
        }

        private void PaintCursorLines(PaintEventArgs e, Point mouseLocation)
        {
            e.Graphics.DrawLine(CursorLinesPen, new Point(0, mouseLocation.Y), new Point(Screen.PrimaryScreen.Bounds.Width, mouseLocation.Y));
            e.Graphics.DrawLine(CursorLinesPen, new Point(mouseLocation.X, 0), new Point(mouseLocation.X, Screen.PrimaryScreen.Bounds.Height));
        }

        private void PaintCursorCoordinates(PaintEventArgs e, Point mouseLocation)
        {
            string coordinatesString = $"({mouseLocation.X}, {mouseLocation.Y})";
            // The width allows 9 px per character plus 1, so "(120, 45)" with 9 characters gives
            // an 82 by 16 box that starts one pixel left of the text.
            e.Graphics.FillRectangle(CoordinatesAreaBrush, new Rectangle(new Point(mouseLocation.X + 9, mouseLocation.Y + 10), new Size(1 + coordinatesString.Length * 9, 16)));
            e.Graphics.DrawString(coordinatesString, CoordinatesFont, CoordinatesTextBrush, new Point(mouseLocation.X + 10, mouseLocation.Y + 10));
        }

        private Bitmap ScreenCapture()
        {
            // get screen size
            Rectangle ScreenArea = Screen.GetBounds(Point.Empty);

            // make empty bitmap
            var ScreenShot = new Bitmap(ScreenArea.Width, ScreenArea.Height);

            // fill it with curren screenshot
            using (Graphics g = Graphics.FromImage(ScreenShot))
            {
                g.CopyFromScreen(Point.Empty, Point.Empty, ScreenArea.Size);
            }

            return ScreenShot;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                Image screenImage = PictureBoxImage?.Image;
                if (PictureBoxImage != null)
                {
                    PictureBoxImage.Image = null;
                }
                screenImage?.Dispose();
                CoordinatesTextBrush.Dispose();
                CoordinatesAreaBrush.Dispose();
                CursorLinesPen.Dispose();
                CoordinatesFont.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CaptionLabel = new System.Windows.Forms.Label();
            this.PictureBoxImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImage)).BeginInit();
            this.SuspendLayout();
            // 
            // CaptionLabel
            // 
            this.CaptionLabel.AutoSize = true;
            this.CaptionLabel.Location = new System.Drawing.Point(5, 7);
            this.CaptionLabel.Name = "CaptionLabel";
            this.CaptionLabel.Size = new System.Drawing.Size(0, 15);
            this.CaptionLabel.TabIndex = 0;
            // 
            // PictureBoxImage
            // 
            this.PictureBoxImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PictureBoxImage.Location = new System.Drawing.Point(0, 0);
            this.PictureBoxImage.Name = "PictureBoxImage";
            this.PictureBoxImage.Size = new System.Drawing.Size(800, 450);
            this.PictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBoxImage.TabIndex = 1;
            this.PictureBoxImage.TabStop = false;
            this.PictureBoxImage.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBoxImage_Paint);
            this.PictureBoxImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PictureBoxImage_MouseClick);
            this.PictureBoxImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PictureBoxImage_MouseMove);
            // 
            // SelectCoordinatesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.PictureBoxImage);
            this.Controls.Add(this.CaptionLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SelectCoordinatesForm";
            this.Text = "SelectCoordinatesForm";
            this.Load += new System.EventHandler(this.SelectCoordinatesForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
