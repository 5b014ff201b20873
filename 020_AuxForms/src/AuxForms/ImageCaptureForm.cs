/*
 * Snapshots one monitor into a bitmap, shows it in a borderless full-screen picture box, and lets
 * the user drag rectangles over the frozen image to pick a main image, a surrounding search area
 * and an anchor, with arrow keys to nudge the pending rectangle. Keys reach
 * ImageCaptureForm_KeyDown from the form, from the web view's KeyDown, and from the Caption
 * component through its KeyPressed callback. That handler switches among three capture modes, at
 * most one of them on at a time, and confirms each selection through ConfirmCapture. The mouse
 * handlers build CapturingRectangle, and Paint redraws the crosshair and every rectangle. Results
 * gather in ScreenCaptureParameters and are encoded as PNG base64 when the form closes.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Components.WebView.WindowsForms;
using Microsoft.Extensions.Localization;
using System.Windows.Forms;
using DataModels;
using System.Reflection;
using ImageCaptureForm;

namespace AuxForms
{
    public partial class ImageCaptureForm : Form
    {
        public IStringLocalizer Localizer { get; set; }
        /// <summary>
        /// Names already in use, handed to the naming dialog when a new capture is finished.
        /// </summary>
        private List<string> TakenNames { get; set; }
        /// <summary>
        /// When true, the naming dialog is skipped and EraseMainImage keeps the existing Name.
        /// </summary>
        public bool IsRecapture { get; set; }

        public event Action<Keys> KeyPressedEvent;
        /// <summary>
        /// Output of the form; replaced by the supplied parameters on recapture and set to null
        /// when a right-click cancels.
        /// </summary>
        public ScreenCaptureParameters ScreenCaptureParameters = new();
        /// <summary>
        /// Crops cloned from FullScreenCapture; a non-null Image enables the F2 and F3 modes, and
        /// both are painted and encoded only when set.
        /// </summary>
        public Bitmap Image = null;
        public Bitmap Anchor = null;
        /// <summary>
        /// Snapshot of currentScreen shown in the picture box; replaced by wait and screen change,
        /// which dispose the old bitmap.
        /// </summary>
        private Bitmap FullScreenCapture;

        /// <summary>
        /// Last mouse position, used only to draw the crosshair and coordinate label.
        /// </summary>
        private Point ActualMousePosition = new(0, 0);
        private Point InitialCapturingPoint = new(0, 0);
        private Point FinalCapturingPoint = new(0, 0);
        /// <summary>
        /// Pending selection, kept normalized (top-left corner, non-negative size) from the two
        /// capturing points while dragging.
        /// </summary>
        private Rectangle CapturingRectangle = new();
        /// <summary>
        /// Points to whichever of the three mode brushes matches the active mode, so the pending
        /// rectangle shows in that mode's colour.
        /// </summary>
        private Brush CapturingBrush;
        private readonly Brush MainImageBrush = new SolidBrush(Color.FromArgb(100, 200, 50, 50));
        private readonly Brush AreaBrush = new SolidBrush(Color.FromArgb(100, 50, 200, 50));
        private readonly Brush AnchorBrush = new SolidBrush(Color.FromArgb(100, 50, 50, 200));
        private readonly Brush CoordinatesTextBrush = new SolidBrush(Color.Black);
        private readonly Brush CoordinatesAreaBrush = new SolidBrush(Color.FromArgb(50, 50, 200, 50));
        private readonly Pen CursorLinesPen = new(new SolidBrush(Color.FromArgb(150, 200, 20, 20)));
        private readonly Font CoordinatesFont = new(FontFamily.GenericMonospace, 10);
        /// <summary>
        /// Capture modes: each mode key turns exactly one of these on, and ConfirmCapture turns the
        /// active one off, so after a confirm all three are false and the next Enter finishes.
        /// </summary>
        private bool CaptureMainImage = true;
        private bool CaptureArea = false;
        private bool CaptureAnchor = false;
        /// <summary>
        /// While false, confirming a main image sets 50-pixel margins on every side; set by an area
        /// confirm and cleared by EraseMainImage.
        /// </summary>
        private bool AreaCapturedManually = false;

        /// <summary>
        /// Arrow keys grow the rectangle when true and shrink it when false; toggled by F6.
        /// </summary>
        private bool Expand = true;
        private int SecondsToWait = 2;

        private readonly Keys KeyConfirmCapture = Keys.Enter;
        private readonly Keys KeyCaptureMainImage = Keys.F1;
        private readonly Keys KeyCaptureArea = Keys.F2;
        private readonly Keys KeyCaptureAnchor = Keys.F3;
        private readonly Keys KeyRestart = Keys.F4;
        private readonly Keys KeyWait = Keys.F5;
        private readonly Keys KeyExpand = Keys.F6;
        private readonly Keys KeyChangeScreen = Keys.F7;
        private readonly Keys KeyHideCaption = Keys.Tab;

        /// <summary>
        /// When true, finishing with Enter closes without asking for a name.
        /// </summary>
        public bool GetCoordinates = false;

        private Screen[] screens;
        private Screen currentScreen;
        /// <summary>
        /// Index into screens, advanced with wrap-around by ChangeScreen.
        /// </summary>
        private int currentScreenIndex = 0;
        private bool isWebViewVisible = true;

        public ImageCaptureForm(IStringLocalizer localizer, List<string> takenNames, ScreenCaptureParameters image = null, bool isRecapture = false)
        {
            IsRecapture = isRecapture;
            if (isRecapture)
            {
                // On recapture the caller's parameters become the working copy, so positions and
                // name start from the earlier capture.
                ScreenCaptureParameters = image;
            }
            InitializeComponent();
            Localizer = localizer;
            TakenNames = takenNames;


            // A private service provider for the web view, separate from any host container.
            var services = new ServiceCollection();
            services.AddWindowsFormsBlazorWebView();
            services.AddBlazorWebView();

            blazorWebView1.Services = services.BuildServiceProvider();
            blazorWebView1.HostPage = "wwwroot/captionIndex.html";

            // KeyPressed sends keys pressed inside the Caption component to the same handler as
            // the form's own KeyDown.
            var captionParameters = new CaptionParameters
            {
                KeyConfirmCapture = KeyConfirmCapture,
                KeyCaptureMainImage = KeyCaptureMainImage,
                KeyCaptureArea = KeyCaptureArea,
                KeyCaptureAnchor = KeyCaptureAnchor,
                KeyRestart = KeyRestart,
                KeyWait = KeyWait,
                KeyExpand = KeyExpand,
                KeyHideCaption = KeyHideCaption,
                KeyChangeScreen = KeyChangeScreen,
                KeyUp = Keys.Up,
                KeyDown = Keys.Down,
                KeyLeft = Keys.Left,
                KeyRight = Keys.Right,
                KeyPressed = key => ImageCaptureForm_KeyDown(this, new KeyEventArgs(key))
            };

            // Each CaptionParameters property becomes a component parameter of the same name.
            blazorWebView1.RootComponents.Add<Caption>("#app", parameters: ConvertToDictionary(captionParameters));
        }

        /// <summary>
        /// Reads every public property of obj by reflection into a name-to-value map, with values
        /// taken at call time.
        /// </summary>
        private IDictionary<string, object> ConvertToDictionary(object obj)
        {
            return obj.GetType().GetProperties().ToDictionary(
                prop => prop.Name,
                prop => prop.GetValue(obj)
            );
        }

        private void ImageCaptureForm_Load(object sender, EventArgs e)
        {
            // Starts on the primary screen; its position in screens seeds currentScreenIndex for
            // later cycling.
            screens = Screen.AllScreens;
            currentScreen = screens.Where(x => x.Primary == true).First();
            currentScreenIndex = Array.IndexOf(screens, currentScreen);

            PictureBoxImage.Cursor = Cursors.Cross;
            CapturingBrush = MainImageBrush;

            // The form is minimized and hidden before the snapshot and maximized after it, which
            // keeps its own window out of the captured image.
            WindowState = FormWindowState.Minimized;
            Visible = false;
            Bitmap aux = ScreenCapture();
            FullScreenCapture = aux;
            PictureBoxImage.Image = aux;
            Visible = true;
            WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Encodes only when a main image exists; after a right-click cancel Image is null, so
        /// nothing is written to the nulled parameters. The anchor is encoded only together with a
        /// main image.
        /// </summary>
        private void ImageCaptureForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Image != null)
            {
                Image thumbnail = ResizeImage(Image);
                ScreenCaptureParameters.ImageBase64 = ImageToBase64String(Image);
                ScreenCaptureParameters.ThumbnailBase64 = ImageToBase64String((Bitmap)thumbnail);

                if (Anchor != null)
                {
                    Image anchorThumbnail = ResizeImage(Anchor);
                    ScreenCaptureParameters.AnchorBase64 = ImageToBase64String(Anchor);
                    ScreenCaptureParameters.AnchorThumbnailBase64 = ImageToBase64String((Bitmap)anchorThumbnail);
                }
            }
        }

        /// <summary>
        /// Scales so the longer side is 100 pixels: 1920x1080 has ratio 1.78, giving 100x56; 50x200
        /// has ratio 0.25, giving 25x100; a square goes to the else branch as 100x100.
        /// </summary>
        public static Image ResizeImage(Image imgToResize)
        {
            double aspectRatio = (double)imgToResize.Width / imgToResize.Height;

            int width, height;

            if (aspectRatio > 1)
            {
                // Width is greater than height
                width = 100;
                height = (int)(100 / aspectRatio);
            }
            else
            {
                // Height is greater than or equal to width
                width = (int)(100 * aspectRatio);
                height = 100;
            }

            Bitmap resizedImage = new Bitmap(imgToResize, new Size(width, height));

            return resizedImage;
        }

        /// <summary>
        /// Enter finishes when no mode is active and otherwise confirms the pending rectangle. F2
        /// and F3 act only once a main image exists. Arrow keys move one edge by one pixel.
        /// </summary>
        private void ImageCaptureForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == KeyConfirmCapture)
            {
                if (!CaptureMainImage && !CaptureArea && !CaptureAnchor)
                {
                    if (!GetCoordinates)
                    {
                        if (!IsRecapture)
                        {
                            // Modal dialog; its chosen name also sets AnchorName, overriding the
                            // value set when the anchor was confirmed.
                            ImageNameSelectionForm imgNameSelForm = new(TakenNames);
                            imgNameSelForm.ShowDialog();
                            ScreenCaptureParameters.Name = imgNameSelForm.ImageName;
                            ScreenCaptureParameters.AnchorName = imgNameSelForm.ImageName + "_anchor";
                            imgNameSelForm.Dispose();
                        }
                    }
                    Close();
                }
                else
                {
                    ConfirmCapture();
                }
            }
            else if (e.KeyCode == KeyWait)
            {
                WaitForScreenshot();
            }
            else if (e.KeyCode == KeyCaptureMainImage)
            {
                // Re-entering main-image mode clears the main image and its area, but the anchor
                // and its offsets are kept.
                EraseMainImage();

                CaptureMainImage = true;
                CaptureArea = false;
                CaptureAnchor = false;

                CapturingBrush = MainImageBrush;

                PictureBoxImage.Invalidate();
            }
            else if (e.KeyCode == KeyCaptureArea && Image != null)
            {
                EraseArea();

                CaptureMainImage = false;
                CaptureArea = true;
                CaptureAnchor = false;

                CapturingBrush = AreaBrush;

                PictureBoxImage.Invalidate();
            }
            else if (e.KeyCode == KeyCaptureAnchor && Image != null)
            {
                EraseAnchor();

                CaptureMainImage = false;
                CaptureArea = false;
                CaptureAnchor = true;

                CapturingBrush = AnchorBrush;

                PictureBoxImage.Invalidate();
            }
            else if (e.KeyCode == KeyRestart)
            {
                EraseMainImage();
                EraseAnchor();

                CaptureMainImage = true;
                CaptureArea = false;
                CaptureAnchor = false;
                
                CapturingBrush = MainImageBrush;
                // Restart also drops the pending rectangle, which a plain F1 leaves in place.
                CapturingRectangle = new();

                PictureBoxImage.Invalidate();
            }
            else if (e.KeyCode == KeyHideCaption)
            {
                if (isWebViewVisible)
                {
                    // The caption is shrunk to 1x1 instead of being hidden, then brought back at
                    // 257x360 on the next toggle.
                    blazorWebView1.Size = new Size(1, 1);
                    isWebViewVisible = !isWebViewVisible;
                }
                else
                {
                    blazorWebView1.Width = 257;
                    blazorWebView1.Height = 360;
                    isWebViewVisible = !isWebViewVisible;
                }

            }
            else if (e.KeyCode == KeyExpand)
            {
                Expand = !Expand;
            }
            else if (e.KeyCode == KeyChangeScreen)
            {
                ChangeScreen();
            }
            else if (e.KeyCode == Keys.Up)
            {
                AdjustRectangleSize(up: 1, down: 0, left: 0, right: 0);
            }
            else if (e.KeyCode == Keys.Down)
            {
                AdjustRectangleSize(up: 0, down: 1, left: 0, right: 0);
            }
            else if (e.KeyCode == Keys.Left)
            {
                AdjustRectangleSize(up: 0, down: 0, left: 1, right: 0);
            }
            else if (e.KeyCode == Keys.Right)
            {
                AdjustRectangleSize(up: 0, down: 0, left: 0, right: 1);
            }
        }

        private void PictureBoxImage_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Right-click cancels: results are dropped before closing so FormClosing encodes
                // nothing.
                ScreenCaptureParameters = null;
                Image = null;
                Anchor = null;
                Close();
            }
        }

        /// <summary>
        /// A left press seeds both points at the press location, so the rectangle starts from a
        /// single point.
        /// </summary>
        private void PictureBoxImage_MouseDown(object sender, MouseEventArgs e)
        {
            if (!CaptureMainImage && !CaptureArea && !CaptureAnchor)
                return;

            if (e.Button == MouseButtons.Left)
            {
                InitialCapturingPoint = e.Location;
                FinalCapturingPoint = e.Location;
            }
        }

        private void PictureBoxImage_MouseMove(object sender, MouseEventArgs e)
        {
            ActualMousePosition = e.Location;
            // Repaint comes before the mode check so the crosshair follows the mouse even when no
            // mode is active.
            PictureBoxImage.Invalidate();

            if (!CaptureMainImage && !CaptureArea && !CaptureAnchor)
                return;

            if (e.Button == MouseButtons.Left)
            {
                FinalCapturingPoint = e.Location;

                // Normalizes the drag in any direction: from (300,200) to (100,250) gives location
                // (100,200) and size 200x50.
                CapturingRectangle.Location = new Point(Math.Min(InitialCapturingPoint.X, FinalCapturingPoint.X), Math.Min(InitialCapturingPoint.Y, FinalCapturingPoint.Y));
                CapturingRectangle.Size = new Size(Math.Abs(InitialCapturingPoint.X - FinalCapturingPoint.X), Math.Abs(InitialCapturingPoint.Y - FinalCapturingPoint.Y));
            }
        }

        private void PictureBoxImage_MouseUp(object sender, MouseEventArgs e)
        {
            if (!CaptureMainImage && !CaptureArea && !CaptureAnchor)
                return;

            if (e.Button == MouseButtons.Left)
            {
                // The rectangle stays as dragged until Enter confirms it or arrow keys adjust it.
                InitialCapturingPoint = e.Location;
                PictureBoxImage.Invalidate();
            }
        }

        /// <summary>
        /// Draw order matters: the crosshair and pending selection come first, then the area, then
        /// the main image over it, then the anchor on top.
        /// </summary>
        private void PictureBoxImage_Paint(object sender, PaintEventArgs e)
        {
            PaintCursorLines(e, ActualMousePosition);
            PaintCursorCoordinates(e, ActualMousePosition);

            if (CapturingRectangle.Width > 0 && CapturingRectangle.Height > 0)
            {
                e.Graphics.FillRectangle(CapturingBrush, CapturingRectangle);
            }

            if (Image != null)
            {
                // The area is the main rectangle pushed out by its margins: main at (100,100),
                // 50x40, with 50-pixel margins gives (50,50), 150x140.
                PaintRectangle(e, new Rectangle(
                    new(ScreenCaptureParameters.PositionX - ScreenCaptureParameters.AreaLeft, ScreenCaptureParameters.PositionY - ScreenCaptureParameters.AreaTop),
                    new Size(ScreenCaptureParameters.Width + ScreenCaptureParameters.AreaRight + ScreenCaptureParameters.AreaLeft, ScreenCaptureParameters.Height + ScreenCaptureParameters.AreaBottom + ScreenCaptureParameters.AreaTop)),
                    AreaBrush);

                PaintRectangle(e, new Rectangle(
                    new(ScreenCaptureParameters.PositionX, ScreenCaptureParameters.PositionY),
                    new Size(ScreenCaptureParameters.Width, ScreenCaptureParameters.Height)),
                    MainImageBrush);
            }

            if (Anchor != null)
            {
                // Anchor offsets are stored relative to the main image, so the main position is
                // added back for drawing.
                PaintRectangle(e, new Rectangle(new(ScreenCaptureParameters.AnchorPositionX + ScreenCaptureParameters.PositionX, ScreenCaptureParameters.AnchorPositionY + ScreenCaptureParameters.PositionY), new Size(ScreenCaptureParameters.AnchorWidth, ScreenCaptureParameters.AnchorHeight)), AnchorBrush);
            }
        }

        private void PaintRectangle(PaintEventArgs e, Rectangle rect, Brush brush)
        {
            e.Graphics.FillRectangle(brush, rect);
        }

        private void PaintCursorLines(PaintEventArgs e, Point mouseLocation)
        {
            // The lines span the current screen's size, measured from the picture box's origin.
            e.Graphics.DrawLine(
                CursorLinesPen,
                new Point(0, mouseLocation.Y),
                new Point(currentScreen.Bounds.Width, mouseLocation.Y)
                );

            e.Graphics.DrawLine(
                CursorLinesPen,
                new Point(mouseLocation.X, 0),
                new Point(mouseLocation.X, currentScreen.Bounds.Height)
                );
        }

        private void PaintCursorCoordinates(PaintEventArgs e, Point mouseLocation)
        {
            string coordinatesText = $"({mouseLocation.X}, {mouseLocation.Y})";
            // The background box is sized at 9 pixels per character plus 1: "(12, 345)" has 9
            // characters, giving 82x16, placed 9 right and 10 below the cursor.
            e.Graphics.FillRectangle(CoordinatesAreaBrush,
                new Rectangle(
                    new Point(mouseLocation.X + 9, mouseLocation.Y + 10),
                    new Size(1 + coordinatesText.Length * 9, 16)));

            e.Graphics.DrawString(
                coordinatesText,
                CoordinatesFont,
                CoordinatesTextBrush,
                new Point(mouseLocation.X + 10, mouseLocation.Y + 10)
                );
        }

        /// <summary>
        /// Does nothing for an empty rectangle. Otherwise it clips the rectangle to the snapshot,
        /// clones that region as 24-bit RGB, and records it according to the active mode, then
        /// zeroes the rectangle size (its location is kept).
        /// </summary>
        private void ConfirmCapture()
        {
            if (CapturingRectangle.Height > 0 && CapturingRectangle.Width > 0)
            {
                Bitmap aux;
                // Clipping keeps Clone inside the bitmap when the drag or arrow keys went past the
                // snapshot's edges.
                CapturingRectangle.Intersect(new Rectangle(0, 0, FullScreenCapture.Width, FullScreenCapture.Height));
                if (CapturingRectangle.Width + CapturingRectangle.X > FullScreenCapture.Width)
                {
                    CapturingRectangle.Width = FullScreenCapture.Width - CapturingRectangle.X;
                    aux = FullScreenCapture.Clone(CapturingRectangle, PixelFormat.Format24bppRgb);
                }
                else
                {
                    aux = FullScreenCapture.Clone(CapturingRectangle, PixelFormat.Format24bppRgb);
                }

                if (CaptureMainImage)
                {
                    Image = aux;

                    // Picture-box coordinates are stored as the image position; the same values
                    // index FullScreenCapture when cloning.
                    ScreenCaptureParameters.PositionX = CapturingRectangle.Location.X;
                    ScreenCaptureParameters.PositionY = CapturingRectangle.Location.Y;
                    ScreenCaptureParameters.Width = CapturingRectangle.Width;
                    ScreenCaptureParameters.Height = CapturingRectangle.Height;

                    if (!AreaCapturedManually)
                    {
                        ScreenCaptureParameters.AreaTop = 50;
                        ScreenCaptureParameters.AreaBottom = 50;
                        ScreenCaptureParameters.AreaLeft = 50;
                        ScreenCaptureParameters.AreaRight = 50;
                    }

                    CapturingRectangle.Width = 0;
                    CapturingRectangle.Height = 0;

                    CaptureMainImage = false;
                }
                else if (CaptureArea)
                {
                    // Margins are the distances from the area's edges to the main image: main at
                    // (100,100), 50x40, area at (80,90), 100x70 gives top 10, bottom 20, left 20,
                    // right 30. A margin is negative where the area does not reach past that side.
                    ScreenCaptureParameters.AreaTop = ScreenCaptureParameters.PositionY - CapturingRectangle.Location.Y;
                    ScreenCaptureParameters.AreaBottom = CapturingRectangle.Height - ScreenCaptureParameters.AreaTop - ScreenCaptureParameters.Height;
                    ScreenCaptureParameters.AreaLeft = ScreenCaptureParameters.PositionX - CapturingRectangle.Location.X;
                    ScreenCaptureParameters.AreaRight = CapturingRectangle.Width - ScreenCaptureParameters.AreaLeft - ScreenCaptureParameters.Width;

                    CapturingRectangle.Width = 0;
                    CapturingRectangle.Height = 0;

                    AreaCapturedManually = true;
                    CaptureArea = false;
                }
                else if (CaptureAnchor)
                {
                    Anchor = aux;
                    ScreenCaptureParameters.Anchor = true;
                    // Anchor position is stored as an offset from the main image's top-left
                    // corner.
                    ScreenCaptureParameters.AnchorPositionX = CapturingRectangle.Location.X - ScreenCaptureParameters.PositionX;
                    ScreenCaptureParameters.AnchorPositionY = CapturingRectangle.Location.Y - ScreenCaptureParameters.PositionY;
                    ScreenCaptureParameters.AnchorWidth = CapturingRectangle.Width;
                    ScreenCaptureParameters.AnchorHeight = CapturingRectangle.Height;
                    ScreenCaptureParameters.AnchorName = ScreenCaptureParameters.Name + "_anchor";

                    CapturingRectangle.Width = 0;
                    CapturingRectangle.Height = 0;

                    CaptureAnchor = false;
                }

                PictureBoxImage.Invalidate();
            }
        }

        /// <summary>
        /// Copies the current screen's bounds, which may start at negative virtual-screen
        /// coordinates, into a new bitmap at its origin; the caller owns the returned bitmap.
        /// </summary>
        private Bitmap ScreenCapture()
        {
            Rectangle screenCaptureArea = currentScreen.Bounds;
            Bitmap screenshot = new(screenCaptureArea.Width, screenCaptureArea.Height);
            using (Graphics g = Graphics.FromImage(screenshot))
            {
                g.CopyFromScreen(screenCaptureArea.Location, Point.Empty, screenCaptureArea.Size);
            }
            return screenshot;
        }

        /// <summary>
        /// Expand moves the chosen edge outward: Left decrements X and widens by one. Shrink works
        /// only while a side exceeds 2 pixels. There, Right and Down move the left and top edges
        /// inward, while Left and Up pull in the right and bottom edges: (10,10,20,20) with Right
        /// becomes (11,10,19,20).
        /// </summary>
        private void AdjustRectangleSize(int up, int down, int left, int right)
        {
            if (Expand)
            {
                CapturingRectangle.X -= left;
                CapturingRectangle.Width += left + right;

                CapturingRectangle.Y -= up;
                CapturingRectangle.Height += up + down;
            }
            else
            {
                if (CapturingRectangle.Width > 2)
                {
                    CapturingRectangle.X += right;
                    CapturingRectangle.Width -= left + right;
                }
                if (CapturingRectangle.Height > 2)
                {
                    CapturingRectangle.Y += down;
                    CapturingRectangle.Height -= up + down;
                }
            }

            PictureBoxImage.Invalidate();
        }

        /// <summary>
        /// The new snapshot is taken SecondsToWait seconds (2 by default) after minimizing, with
        /// the calling thread asleep meanwhile. Selections already made are kept.
        /// </summary>
        private void WaitForScreenshot()
        {
            WindowState = FormWindowState.Minimized;
            Thread.Sleep(SecondsToWait * 1000);
            Bitmap previous = FullScreenCapture;
            Bitmap aux = ScreenCapture();
            FullScreenCapture = aux;
            // The picture box gets the new bitmap before the old one is disposed, so it never
            // shows a disposed image.
            PictureBoxImage.Image = aux;
            previous?.Dispose();
            WindowState = FormWindowState.Maximized;
            Focus();
        }

        /// <summary>
        /// Makes the form transparent and un-maximized so it can be moved. It advances to the next
        /// screen with wrap-around (with 3 screens, index 2 goes to 0), resizes the form to it,
        /// re-snapshots, then shows and maximizes again. Existing selections and parameters are not
        /// reset.
        /// </summary>
        private async void ChangeScreen()
        {
            Opacity = 0;
            WindowState = FormWindowState.Normal;

            await Task.Delay(100);

            currentScreenIndex++;
            if ((currentScreenIndex) == screens.Length)
                currentScreenIndex = 0;

            currentScreen = screens[currentScreenIndex];
            StartPosition = FormStartPosition.Manual;
            Location = currentScreen.Bounds.Location;
            Size = currentScreen.Bounds.Size;

            Bitmap previous = FullScreenCapture;
            Bitmap aux = ScreenCapture();
            FullScreenCapture = aux;
            PictureBoxImage.Image = aux;
            previous?.Dispose();

            await Task.Delay(50);
            Opacity = 1;
            WindowState = FormWindowState.Maximized;
            Focus();
        }

        /// <summary>
        /// Encodes the bitmap as PNG in memory and returns the bytes as base64.
        /// </summary>
        private string ImageToBase64String(Bitmap bitmap)
        {
            MemoryStream memoryStream = new MemoryStream();
            bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
            byte[] bitmapBytes = memoryStream.ToArray();
            string base64String = Convert.ToBase64String(bitmapBytes);
            return base64String;
        }

        /// <summary>
        /// Keeps the name on recapture, and also clears the area margins and the manual-area flag
        /// so the next main confirm applies default margins.
        /// </summary>
        private void EraseMainImage()
        {
            Image = null;

            if (!IsRecapture)
                ScreenCaptureParameters.Name = null;
            ScreenCaptureParameters.ImageBase64 = null;
            ScreenCaptureParameters.PositionX = 0;
            ScreenCaptureParameters.PositionY = 0;
            ScreenCaptureParameters.Width = 0;
            ScreenCaptureParameters.Height = 0;

            EraseArea();
            AreaCapturedManually = false;
        }

        private void EraseArea()
        {
            ScreenCaptureParameters.AreaTop = 0;
            ScreenCaptureParameters.AreaBottom = 0;
            ScreenCaptureParameters.AreaLeft = 0;
            ScreenCaptureParameters.AreaRight = 0;
        }

        /// <summary>
        /// Clears the anchor image and its geometry and name in the parameters.
        /// </summary>
        private void EraseAnchor()
        {
            Anchor = null;

            ScreenCaptureParameters.AnchorName = null;
            ScreenCaptureParameters.AnchorBase64 = null;
            ScreenCaptureParameters.AnchorPositionX = 0;
            ScreenCaptureParameters.AnchorPositionY = 0;
            ScreenCaptureParameters.AnchorWidth = 0;
            ScreenCaptureParameters.AnchorHeight = 0;
        }
    }
}
