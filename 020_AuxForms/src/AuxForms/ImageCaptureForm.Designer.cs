using System.Drawing;
using System.Windows.Forms;
using Microsoft.AspNetCore.Components.WebView.WindowsForms;

namespace AuxForms
{
    partial class ImageCaptureForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            PictureBoxImage = new PictureBox();
            blazorWebView1 = new BlazorWebView();
            ((System.ComponentModel.ISupportInitialize)PictureBoxImage).BeginInit();
            SuspendLayout();
            // 
            // PictureBoxImage
            // 
            PictureBoxImage.Dock = DockStyle.Fill;
            PictureBoxImage.Location = new Point(0, 0);
            PictureBoxImage.Margin = new Padding(4, 5, 4, 5);
            PictureBoxImage.Name = "PictureBoxImage";
            PictureBoxImage.Size = new Size(1143, 750);
            PictureBoxImage.SizeMode = PictureBoxSizeMode.StretchImage;
            PictureBoxImage.TabIndex = 0;
            PictureBoxImage.TabStop = false;
            PictureBoxImage.Paint += PictureBoxImage_Paint;
            PictureBoxImage.MouseClick += PictureBoxImage_MouseClick;
            PictureBoxImage.MouseDown += PictureBoxImage_MouseDown;
            PictureBoxImage.MouseMove += PictureBoxImage_MouseMove;
            PictureBoxImage.MouseUp += PictureBoxImage_MouseUp;
            // 
            // blazorWebView1
            // 
            blazorWebView1.Location = new Point(12, 12);
            blazorWebView1.Name = "blazorWebView1";
            blazorWebView1.Size = new Size(367, 600);
            blazorWebView1.TabIndex = 2;
            blazorWebView1.Text = "blazorWebView1";
            blazorWebView1.KeyDown += ImageCaptureForm_KeyDown;
            // 
            // ImageCaptureForm
            // 
            AutoScaleDimensions = new SizeF(10F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1143, 750);
            Controls.Add(blazorWebView1);
            Controls.Add(PictureBoxImage);
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(4, 5, 4, 5);
            Name = "ImageCaptureForm";
            Text = "ImageCaptureForm";
            FormClosing += ImageCaptureForm_FormClosing;
            Load += ImageCaptureForm_Load;
            KeyDown += ImageCaptureForm_KeyDown;
            ((System.ComponentModel.ISupportInitialize)PictureBoxImage).EndInit();
            ResumeLayout(false);
        }

        private PictureBox PictureBoxImage;
        private BlazorWebView blazorWebView1;
    }
}
