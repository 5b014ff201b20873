/*
 * A Blazor dialog that sets up an OCR step, reading text either from an image or PDF file or from
 * a rectangle of the primary screen. OnInitialized loads the stored OcrData and the language from
 * the parent modal's parameters and copies them into static properties. UploadImage,
 * GetCoordinates and the selection handlers then change those properties. PreviewOCR runs
 * Tesseract on the file or on a screen capture and puts the text in PreviewResult, and Accept
 * writes a new OcrData back to the "ScreenData" parameter. Position, size, path, language and mode
 * are static, so every instance shares them and they keep their values between openings of the
 * dialog.
 */
using CompoundDataModels;
using CompoundDataModels.Parameters;
using DataModels;
using IDELibrary.Shared.Modal.ModalTemplates;
using IDELibrary.Core;
using IDELibrary.Services;
using IDELibrary.Shared.Modal.Service;
using IDELibrary.Shared.SvgComponent;
using Microsoft.AspNetCore.Components;
using OcrEvents;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Tesseract;
using Parser;
using Path = System.IO.Path;
using ImageFormat = System.Drawing.Imaging.ImageFormat;
using Color = System.Drawing.Color;
using IDELibrary.Shared.InputComponents;
using System.Linq;
using DataModels.AuxiliaryModels;
using SautinSoft.Document;
using System.IO;
using AuxForms;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace OcrEventsIde
{
    public partial class OcrAssistant : ComponentBase
    {
        [Parameter]
        public string IconsColor { get; set; } = "#324a5e";

        /// <summary>
        /// Bitmap sized to the primary screen's bounds, created in OnInitialized.
        /// </summary>
        private Bitmap? buffer;
        /// <summary>
        /// Caret icon for the coordinates section, switched between CaretRight and CaretDown by
        /// ChangeCoordinatesCaret.
        /// </summary>
        private SvgParams _svgCoordinatesIconParams = new("1em", "1em", "currentColor", IDELibrary.Shared.SvgComponent.SvgType.Fill.CaretRight, "fill");
        /// <summary>
        /// Screen region of the OCR capture. These values are static, so they outlive one dialog
        /// instance, and Accept truncates them to int when saving.
        /// </summary>
        public static double PositionX { get; set; } = 0;
        public static double PositionY { get; set; } = 0;
        public static double Width { get; set; } = 0;
        public static double Height { get; set; } = 0;

        public static string FilePath { get; set; } = "";

        /// <summary>
        /// Recognized text from the last preview, or "File not supported" when the file's extension
        /// is rejected.
        /// </summary>
        public static string PreviewResult { get; set; } = "";
        /// <summary>
        /// Display name of the OCR language. Only "Español" maps to Tesseract's "spa" and anything
        /// else uses "eng"; it is static so that the static PerformOCRTesseract callback can read
        /// it.
        /// </summary>
        public static string Language { get; set; } = "";
        public bool viewPreview { get; set; } = false;
        public bool viewResult { get; set; } = false;
        /// <summary>
        /// True selects file mode, reading FilePath; false selects screen mode, reading the
        /// ImageOCR rectangle from a live capture.
        /// </summary>
        public static bool ReadFromPath { get; set; } = true;

        /// <summary>
        /// Desktop window handle, used with Graphics.FromHwnd to draw the highlight over the
        /// captured region.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("User32.dll")]
        static extern int ReleaseDC(IntPtr hwnd, IntPtr dc);

        /// <summary>
        /// Modal host; OnInitialized requires its InputValue to be a ParameterTemplateCollection
        /// holding "ScreenData" and "Language" entries.
        /// </summary>
        [CascadingParameter]
        private IDELibrary.Shared.Modal.ModalTemplates.GenericModal Parent { get; set; } = null!;

        [Inject]
        public IDELibrary.Services.DataIdeService DataIde { get; set; }

        private OcrData OCRData { get; set; }

        public string PathFull { get; set; }
        public string PathTitle { get; set; }
        public string SmallPath { get; set; }
        public bool isCoordinates = false;

        public ScreenCaptureParameters ImageOCR { get; set; }

        /// <summary>
        /// These strings must match the literals compared in UpdateSelection and assigned in
        /// OnInitialized.
        /// </summary>
        List<string> options = new List<string> { "Path", "Coordinates" };
        string selectedOption = "Path";

        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Throws InvalidCastException if the modal was opened with any other input type.
            ParameterTemplateCollection inputValue = (ParameterTemplateCollection)this.Parent.InputValue;

            this.buffer = new Bitmap(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height);

            OcrData data = (OcrData)inputValue["ScreenData"].ParameterData;

            Language = (string)inputValue["Language"].ParameterData;
            // A missing OcrData gives false, so a new configuration opens in "Coordinates" mode;
            // data.ReadFromPath is only read when data is non-null.
            ReadFromPath = data != null && data.ReadFromPath;

            if (ReadFromPath)
            {
                selectedOption = "Path";
                OCRData = null;
                // Clearing the capture on the incoming object itself means the ImageOCR check
                // below finds null, so file mode never restores a stale screen region.
                data.ImageOCR = null;
                ImageOCR = null;
            }
            else
            {
                selectedOption = "Coordinates";
                isCoordinates = true;
            }

            if (data == null)
            {
                // In this branch the static position, size and path are not reset, so they keep
                // whatever a previous opening of the dialog left.
                this.OCRData = new OcrData();
            }
            else
            {
                this.OCRData = data;

                Width = OCRData.Width;
                Height = OCRData.Height;
                PositionX = OCRData.PositionX;
                PositionY = OCRData.PositionY;

                ReadFromPath = OCRData.ReadFromPath;
                if (OCRData.ImageOCR != null)
                {
                    ImageOCR = OCRData.ImageOCR;
                }

                // A null path becomes an empty string, so later string handling of FilePath
                // receives a non-null value.
                FilePath = OCRData.FilePath == null ? "" : OCRData.FilePath;
                viewPreview = false;
                viewResult = false;
            }

            // Accept saves the edited settings; Cancel calls Close, which returns the original
            // InputValue unchanged.
            Parent.SetButtons(new List<ButtonParams>
            {
                new ButtonParams(Translator.Localization.Translate("Accept"), Accept),
                new ButtonParams(Translator.Localization.Translate("Cancel"), Close, isCancel: true)
            });
        }

        private void PathChanged(object newValue)
        {
            FilePath = (string)newValue;
        }

        private void UpdateSelection(ChangeEventArgs e)
        {
            // A null selection value falls back to "Path", which turns on file mode.
            selectedOption = e.Value?.ToString() ?? "Path";
            ReadFromPath = selectedOption == "Path"; 
            isCoordinates = selectedOption == "Coordinates";

            if (isCoordinates)
            {
                // Leaving file mode clears the path so Accept does not save a stale file; ImageOCR
                // is kept.
                FilePath = "";
            }
        }

        /// <summary>
        /// Resets the result, shows the preview state and renders it, then posts the OCR work to
        /// the current synchronization context so the "reading" state can appear before the work
        /// starts.
        /// </summary>
        private void PreviewOCR()
        {
            viewResult = false;
            PreviewResult = "";
            viewPreview = true;
            StateHasChanged();
            Task.Delay(2000);
            SynchronizationContext.Current.Post(async _ =>
            {
                DataIde.FooterService.Update("OCR_Reading");
                if (ReadFromPath)
                {         
                    PreviewOCRResult();
                }
                else
                {
                    // In screen mode the first open form, the application window, is minimized so
                    // it does not cover the region being captured.
                    var openforms = System.Windows.Forms.Application.OpenForms;
                    if (openforms != null)
                    {
                        
                        // Invoke runs the WindowState change on the form's own UI thread, which
                        // WinForms requires.
                        openforms[0].Invoke((Delegate)new Action(() =>
                        {
                            openforms[0].WindowState = System.Windows.Forms.FormWindowState.Minimized;
                        }));
                    }
                    
                    var g = Graphics.FromHwnd(GetDesktopWindow());
                    PreviewCoordinates();

                    //After detecting the text, highlights where the text has been detected.
                    g = Graphics.FromHwnd(GetDesktopWindow());
                    // Draws a translucent red fill (alpha 50 of 255) straight onto the desktop
                    // over the OCR region and leaves it for 500 ms before the window is restored.
                    g.FillRectangle(new SolidBrush(Color.FromArgb(50, 255, 0, 0)), new Rectangle((int)ImageOCR.PositionX, (int)ImageOCR.PositionY, (int)ImageOCR.Width, (int)ImageOCR.Height));
                    await Task.Delay(500);

                    openforms[0].Invoke((Delegate)new Action(() =>
                    {
                        openforms[0].WindowState = System.Windows.Forms.FormWindowState.Normal;
                    }));
                    viewResult = true;
                }

                // InvokeAsync runs the re-render on the component's dispatcher, because this
                // callback runs from the posted work item.
                DataIde.FooterService.Update("OCR_Reading completed");
                this.InvokeAsync(this.StateHasChanged);
            }, null);
        }

        private void ChangeCoordinatesCaret()
        {
            if (_svgCoordinatesIconParams.SvgKey == SvgType.Fill.CaretRight)
            {
                _svgCoordinatesIconParams.SvgKey = SvgType.Fill.CaretDown;
            }
            else
            {
                _svgCoordinatesIconParams.SvgKey = SvgType.Fill.CaretRight;
            }
        }

        /// <summary>
        /// Changing mode through the checkbox discards the path, the capture and any preview, so
        /// the two modes never mix.
        /// </summary>
        private void updateReadFromPathCheck(ChangeEventArgs args)
        {
            ReadFromPath = (bool)args.Value;
            FilePath = "";
            ImageOCR = null;
            SmallPath = "";
            PreviewResult = "";
            viewPreview = false;
            viewResult = false;
            StateHasChanged();
        }

        /// <summary>
        /// Clears the current file state, then posts a file dialog. On OK it builds a shortened
        /// display path and, for images only, a ScreenCaptureParameters with base64 image and
        /// thumbnail data.
        /// </summary>
        private void UploadImage()
        {
            viewPreview = false;
            viewResult = false;
            FilePath = "";
            PathFull = "";
            SmallPath = "";
            PathTitle = "";

            int totalDirectories = 0;
            int lastPathPosition = 0;
            System.Windows.Forms.OpenFileDialog dialog = new();
            dialog.Filter = "Files|*.png; *.jpg; *.jpeg; *.pdf;";
            dialog.RestoreDirectory = true;

            SynchronizationContext.Current.Post(_ =>
            {
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var path = dialog.FileName;
                    var fileName = dialog.SafeFileName;

                    Regex regex = new Regex(@"(.+?)(?:(?:_anchor)?_(-?\d+)_(-?\d+))?.png");
                    string name = regex.Match(fileName).Groups[1].Value;

                    var folderPath = System.IO.Path.GetDirectoryName(path);

                    PathFull = path;

                    // Copies characters up to and including the second backslash. For
                    // "C:\Users\me\pics\a.png" this gives "C:\Users\" and stops.
                    for (int i = 0; i < PathFull.Length; i++)
                    {
                        if (totalDirectories < 2)
                        {
                            if (PathFull[i].ToString().Equals(@"\"))
                            {
                                totalDirectories++;
                            }
                            SmallPath += PathFull[i];
                        }
                        else
                        {
                            break;
                        }
                    }

                    // With two or more backslashes the last segment is appended after " ...". The
                    // example becomes "C:\Users\ ...\a.png". With fewer, the whole path was
                    // already copied.
                    if (totalDirectories > 1)
                    {
                        PathTitle = PathFull;
                        SmallPath += " ...";

                        for (int i = 0; i < PathFull.Length; i++)
                        {
                            if (PathFull[i].ToString().Equals(@"\"))
                            {
                                lastPathPosition = i;
                            }
                        }
                        for (int i = lastPathPosition; i < PathFull.Length; i++)
                        {
                            SmallPath += PathFull[i];
                        }
                    }

                    // PDF files get no ScreenCaptureParameters and ImageOCR is left as it was;
                    // only FilePath is set.
                    if (!path.Contains(".pdf"))
                    {
                        Bitmap bitmap = new Bitmap(path);
                        Image thumbnail = ResizeImage(bitmap);

                        string imageBase64 = ImageToBase64String(bitmap);
                        string thumbnailBase64 = ImageToBase64String((Bitmap)thumbnail);

                        // Returns (-1, -1) when the file name has no "_x_y" suffix before the
                        // extension.
                        var (positionX, positionY) = GetPositionFromImageName(fileName);

                        // A name carrying coordinates uses area margins of 50 and its own
                        // position. For "logo_anchor_120_-40.png", PositionX is 120 and PositionY
                        // is -40. Otherwise the margins are 1920 and the position is 0,0.
                        ScreenCaptureParameters imageData = new ScreenCaptureParameters
                        {
                            Name = fileName,
                            AreaTop = positionY != -1 ? 50 : 1920,
                            AreaBottom = positionY != -1 ? 50 : 1920,
                            AreaLeft = positionY != -1 ? 50 : 1920,
                            AreaRight = positionY != -1 ? 50 : 1920,
                            ImageBase64 = imageBase64,
                            ThumbnailBase64 = thumbnailBase64,
                            PositionX = positionX != -1 ? (int)positionX : 0,
                            PositionY = positionY != -1 ? (int)positionY : 0,
                            Height = bitmap.Height,
                            Width = bitmap.Width
                        };

                        ImageOCR = imageData;
                    }

                    FilePath = path;
                }
                this.InvokeAsync(this.StateHasChanged);

            }, null);


        }

        /// <summary>
        /// The pattern requires the two signed integers, with an optional "_anchor" before them.
        /// Group 2 is x and group 3 is y.
        /// </summary>
        private (int x, int y) GetPositionFromImageName(string name)
        {
            Regex regex = new Regex(@"(.+?)(?:(?:_anchor)?_(-?\d+)_(-?\d+)).png");
            var match = regex.Match(name);

            if (!match.Success)
            {
                return (-1, -1);
            }

            int x = int.Parse(match.Groups[2].Value);
            int y = int.Parse(match.Groups[3].Value);

            return (x, y);
        }

        /// <summary>
        /// Always encodes as PNG, whatever the source format.
        /// </summary>
        private string ImageToBase64String(Bitmap bitmap)
        {
            using (var memoryStream = new System.IO.MemoryStream())
            {
                bitmap.Save(memoryStream, ImageFormat.Png);
                byte[] imageBytes = memoryStream.ToArray();
                return Convert.ToBase64String(imageBytes);
            }
        }

        /// <summary>
        /// Keeps the aspect ratio with the longer side at 100. A 400x200 image has ratio 2 and
        /// becomes 100x50; 200x400 becomes 50x100; a square falls to the else branch and becomes
        /// 100x100.
        /// </summary>
        private Image ResizeImage(Image imgToResize)
        {
            //maximum size 100x100 (thumbnail)
            double ratio = (double)imgToResize.Width / (double)imgToResize.Height;
            int newWidth, newHeight;
            if (ratio > 1)
            {
                newWidth = 100;
                newHeight = (int)(100 / ratio);
            }
            else
            {
                newWidth = (int)(100 * ratio);
                newHeight = 100;
            }
            return new Bitmap(imgToResize, new Size(newWidth, newHeight));
        }

        /// <summary>
        /// Decodes the base64 text to bytes and builds an Image from them through a memory stream.
        /// </summary>
        public Image ImageFromBase64String(string imageBase64)
        {
            var imageBytes = Convert.FromBase64String(imageBase64);

            using (var memoryStream = new System.IO.MemoryStream(imageBytes))
            {
                var image = Image.FromStream(memoryStream);
                return image;
            }
        }

        //Get OCR text from path 
        private void PreviewOCRResult()
        {
            // File-mode OCR. PNG and JPEG files go straight to Tesseract; PDFs are loaded by
            // SautinSoft with OCR delegated to PerformOCRTesseract.
            PreviewResult = "";
            string extension = Path.GetExtension(FilePath).ToLower();
            Regex regex = new Regex(@"\.png|\.jpg|\.jpeg|\.pdf");

            string lang = "eng";

            if (Language == "Español")
                lang = "spa";

            // An unsupported extension sets only the message; viewPreview and viewResult are left
            // unchanged.
            if (regex.IsMatch(extension.ToLower()))
            {
                if (extension != ".pdf")
                {
                    // The language data is expected in a "tessdata" folder beside the executing
                    // assembly.
                    TesseractEngine tesseract = new TesseractEngine(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "tessdata"), lang);

                    Pix img = Pix.LoadFromFile(FilePath);
                    Page ocrResult = tesseract.Process(img);
                    PreviewResult = ocrResult.GetText();
                }
                else
                {
                    var load_options = new PdfLoadOptions ();

                    // Runs OCR on every page, with PerformOCRTesseract as the callback that turns
                    // each page image into searchable PDF bytes; the text comes from the loaded
                    // document's Content.
                    load_options.OCROptions.OCRMode = OCRMode.AllPages;

                    load_options.PreserveEmbeddedFonts = PropertyState.Yes;

                    load_options.OCROptions.Method = PerformOCRTesseract;

                    DocumentCore pdf =DocumentCore.Load(FilePath, load_options);

                    PreviewResult = pdf.Content.ToString();
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                viewPreview = false;
                viewResult = true;
                this.InvokeAsync(this.StateHasChanged);

            }
            else
            {
                PreviewResult = "File not supported";
            }
        }

        /// <summary>
        /// OCR callback for the PDF loader. It splits the incoming image into page frames,
        /// recognizes each with Tesseract and renders the results into a temporary searchable PDF,
        /// then returns that PDF's bytes. Any failure is rethrown as a new Exception whose message
        /// starts with "Error Tesseract: ", and the temporary file is deleted either way.
        /// </summary>
        public static byte[] PerformOCRTesseract(byte[] image)
        {
            string dataPath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "tessdata");
            // Random file name inside tessdata, used as the renderer's output base name.
            string outputPath = Path.Combine(dataPath, Path.GetRandomFileName());

            string lang = "eng";

            if (Language == "Español")
                lang = "spa";
            try
            {
               
                using (var renderer = ResultRenderer.CreatePdfRenderer(outputPath, dataPath, true))
                {
                    using (renderer.BeginDocument("Serachablepdf"))
                    {
                        using (var engine = new TesseractEngine(dataPath, lang, EngineMode.Default))
                        {
                            engine.DefaultPageSegMode = PageSegMode.Auto;

                            // Load the image from the byte array stream
                            using (var imageStream = new MemoryStream(image))
                            {
                                System.Drawing.Image pdfImage = System.Drawing.Image.FromStream(imageStream);

                                // Multi-page images are processed frame by frame; a single-frame
                                // image runs the loop once.
                                for (int page = 0; page < pdfImage.GetFrameCount(FrameDimension.Page); page++)
                                {
                                    pdfImage.SelectActiveFrame(FrameDimension.Page, page);
                                    using (var ms = new MemoryStream())
                                    {
                                    
                                        // Each frame is re-encoded as PNG so Pix.LoadFromMemory
                                        // gets encoded image bytes.
                                        pdfImage.Save(ms, ImageFormat.Png);
                                        byte[] imageBytes = ms.ToArray();

                                        using (var imagePix = Pix.LoadFromMemory(imageBytes))
                                        {
                                            using (var pageResult = engine.Process(imagePix, "Serachablepdf"))
                                            {
                                                renderer.AddPage(pageResult);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    

                }

                // The output is read from outputPath plus ".pdf", the name the finally block also
                // deletes.
                byte[] imageBytesPostProcess = File.ReadAllBytes(outputPath + ".pdf");

                return imageBytesPostProcess;
            }
            catch (Exception e)
            {
                 throw new Exception("Error Tesseract: " + e.Message);
            }
            finally
            {
                // Ensure the file is deleted even if an exception is thrown
                if (File.Exists(outputPath + ".pdf")) File.Delete(outputPath + ".pdf");
            }
          
        }

        // Get OCR text with coordinates
        private void PreviewCoordinates()
        {
            // Captures the whole primary screen, then crops the ImageOCR rectangle. Clone needs
            // the rectangle to lie inside the screen bitmap.
            PreviewResult = "";
            Rectangle bounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            Bitmap images = new Bitmap(bounds.Width, bounds.Height);
            Graphics imgG = Graphics.FromImage(images);
            imgG.CopyFromScreen(0, 0, 0, 0, images.Size);
            Image img = images.Clone(new Rectangle()
            {
                X = (int)ImageOCR.PositionX,
                Y = (int)ImageOCR.PositionY,
                Height = ImageOCR.Height,
                Width = ImageOCR.Width
            }, images.PixelFormat);

            var bla = new Rectangle()
            {
                X = (int)ImageOCR.PositionX,
                Y = (int)ImageOCR.PositionY,
                Height = ImageOCR.Height,
                Width = ImageOCR.Width
            };

            string lang = "eng";

            if (Language == "Español")
                lang = "spa";

            TesseractEngine tesseract = new TesseractEngine(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "tessdata"), lang);

            byte[] imageBytes;

            // The crop is encoded as PNG because Pix.LoadFromMemory takes encoded image bytes.
            using (var ms = new MemoryStream())
            {
                img.Save(ms, ImageFormat.Png);
                imageBytes = ms.ToArray();
            }

            var imageTesseract = Pix.LoadFromMemory(imageBytes);

            var ocrResult = tesseract.Process(imageTesseract);
            PreviewResult = ocrResult.GetText();

            viewPreview = false;
            viewResult = true;
            this.InvokeAsync(this.StateHasChanged);
        }

        /// <summary>
        /// Clears any capture, hides the main form and opens ImageCaptureForm in coordinate mode. A
        /// returned ScreenCaptureParameters becomes ImageOCR and fills the static region; if none
        /// is returned, ImageOCR stays null.
        /// </summary>
        private void GetCoordinates()
        {
            viewPreview = false;
            viewResult = false;
            ImageOCR = null;

            SynchronizationContext.Current.Post(_ =>
            {
                var currentProcess = System.Diagnostics.Process.GetCurrentProcess();
                var openforms = System.Windows.Forms.Application.OpenForms;

                if (openforms != null)
                {
                    openforms[0].Visible = false;
                }

                // Passes the names of the images already held by DataManagementInstance.
                AuxForms.ImageCaptureForm captureForm = new AuxForms.ImageCaptureForm(null, DataIde.DataManagementInstance.Images.Select(i => i.Name).ToList());

                captureForm.GetCoordinates = true;

                // ShowDialog blocks until the capture form closes, so its result is ready on the
                // next line.
                captureForm.ShowDialog();

                if (captureForm.ScreenCaptureParameters != null)
                {
                    ImageOCR = captureForm.ScreenCaptureParameters;
                    Width = ImageOCR.Width;
                    Height = ImageOCR.Height;
                    PositionX = ImageOCR.PositionX;
                    PositionY = ImageOCR.PositionY;            
                }
                captureForm.Dispose();

                // Shows the main form again, whatever the capture result.
                openforms[0].Visible = true;
                this.InvokeAsync(this.StateHasChanged);
            }, null);

        }

        async Task Close()
        {
            // Returns the original input, so cancelling leaves "ScreenData" as it was.
            Parent.CloseAsync(ModalResult.Ok<object>(Parent.InputValue));
        }

        async Task Accept()
        {
            var parameters = (ParameterTemplateCollection)this.Parent.InputValue;

            // A new OcrData is built from the static state; double values are truncated, so 120.7
            // is stored as 120.
            OcrData ocrdata = new OcrData();
            ocrdata.Width = (int)Width;
            ocrdata.Height = (int)Height;
            ocrdata.PositionX = (int)PositionX;
            ocrdata.PositionY = (int)PositionY;
            ocrdata.ReadFromPath = ReadFromPath;
            ocrdata.FilePath = FilePath;
            ocrdata.ImageOCR = ImageOCR;

            this.OCRData = ocrdata;

            // Replaces the "ScreenData" value, which the next OnInitialized reads back.
            parameters["ScreenData"].UpdateValue(this.OCRData);

            Parent.CloseAsync(ModalResult.Ok<ParameterTemplateCollection>(parameters));
        }
    }
}
