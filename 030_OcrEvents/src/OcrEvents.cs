/*
 * Reads text with Tesseract OCR, either from a PNG, JPG, JPEG or PDF file or from a rectangle of
 * the primary screen, and stores it in a string workflow variable. Execute builds an OcrActivity,
 * whose constructor copies the incoming activity's properties onto itself and parses its
 * parameters against the current variables. RunOcr then takes the file or screen path, can put the
 * text on the clipboard, and adds or overwrites the variable. For PDFs the document library calls
 * PerformOCRTesseract back for pages without text, and that callback reads the language field set
 * earlier by OCRFromPath.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

using SautinSoft.Document;

using Tesseract;

using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Text.Json.Serialization;

using DataModels;
using Logger;

using GlobalVariables;
using Parser;
using Extensions;
using Engine.Clipboard;
using DataModels.Parameters;
using Exceptions.generic;

using ILogger = Logger.ILogger;
using ImageFormat = System.Drawing.Imaging.ImageFormat;

namespace OcrEvents
{
    public class OcrEvents : DataModels.Interfaces.IEvent
    {
        #region Info
        public string EventName { get; set; } = "Ocr";
        public string Description { get; set; } = "Evento Ocr";

        #endregion
        /// <summary>
        /// Builds a new OcrActivity on every call, so the language field and the parsed parameters
        /// never carry over between runs; the result is whatever RunOcr returns.
        /// </summary>
        public async Task<ActivityResult> Execute(
            DataModels.ExecutionContext.V1.IExecutionContextData contextExecutionData,
            BaseActivity activity,
            ILogger logger,
            CancellationToken cancellationToken)
        {
            var eventActivity = new OcrActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunOcr(contextExecutionData.Variables, logger);

        }
        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone starts with the same EventName and
        /// Description strings.
        /// </summary>
        public object Clone()
        {
            OcrEvents eventOcr = (OcrEvents)MemberwiseClone();
            return eventOcr;
        }

    }

    class OcrActivity : BaseActivity
    {
        /// <summary>
        /// Tesseract language code used to pick the traineddata file; it starts as "spa" and is
        /// switched to "eng" by both OCR paths before any engine is created.
        /// </summary>
        private string language { get; set; } = "spa";
        private readonly OcrParameters _parameters;
        // the language data beside this assembly, wherever the robot is started from
        private static readonly string TessdataPath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "tessdata");
        /// <summary>
        /// Every property name on the runtime type of the given activity must also exist on
        /// OcrActivity and be settable, or the reflection copy fails.
        /// </summary>
        public OcrActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(
                    this, property.GetValue(activity, null), null);
            }
            // Parsing has to come after the copy, because ActivityParameters only holds the source
            // activity's JSON once the properties have been copied.
            var _parametersList = Parser.JsonActivityParser.MapJsonToClass<OcrParameters>(this.ActivityParameters);
            _parameters = Parser.JsonActivityParser.ParseActivity2<OcrParameters>(_parametersList, variables, true);

        }

        /// <summary>
        /// Any exception from either OCR path, including the screen-bounds check, is caught here
        /// and turned into a failed result rather than thrown to the caller.
        /// </summary>
        public ActivityResult RunOcr(List<Variable> variables, ILogger logger)
        {

            try
            {
                string OCRResult;

                // Si se debe leer desde archivo
                if (_parameters.ScreenData.ReadFromPath)
                {
                    // OCRFromPath takes the extension from FilePath but loads _FilePath, so
                    // copying keeps both on the same file.
                    _parameters.ScreenData.FilePath = _parameters.ScreenData._FilePath;
                    OCRResult = OCRFromPath(_parameters);
                }
                else //Fuente de texto: De imagen en pantalla
                {
                    OCRResult = OCRWithCoordinates(_parameters);
                }
                // Guardar en el portapapeles el resultado si el usuario se lo pidió
                if (_parameters.SaveToClipboard) ClipboardEngine.ClipboardSetText(OCRResult);

                // Guardar resultado retornado 
                if (variables.ContainsVariable(_parameters.VariableName))
                    variables.ModifyVariable(OCRResult, _parameters.VariableName);
                else
                    variables.AddVariable(new Variable(_parameters.VariableName,
                                                            GlobalVariables.Globals.VariableTypes["String"],
                                                            OCRResult.ToString())
                                               );
                // The flags passed are true and false here, and the reverse in the failure result
                // below; both results point to IdNextActivityTrue.
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue, null);
            }
            catch (Exception ex)
            {
                // The caught exception is kept as the inner exception of the localized
                // OcrException.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new OcrException(Translator.Localization.Translate("OCR_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }
        /// <summary>
        /// Returns an empty string when the extension matches none of the supported types; that
        /// empty text is still stored in the variable.
        /// </summary>
        private string OCRFromPath(OcrParameters _parameters)
        {
            string OCRResult = "";
            string extension = Path.GetExtension(_parameters.ScreenData.FilePath);
            // Applied to the lowercased extension, so "scan.PDF" gives ".pdf" and matches, while
            // "photo.gif" matches nothing and yields "".
            Regex search = new("\\.(png|jpg|jpeg|pdf)");

            // Only the exact string "Español" keeps Spanish; null, "Spanish" or any other value
            // selects English.
            if (_parameters.Language != "Español")
            {
                language = "eng";
            }

            if (search.IsMatch(extension.ToLower()))
            {
                if (extension.ToLower() != ".pdf")
                {
                    TesseractEngine engine = new(TessdataPath, language);
                    Pix imagePix = Pix.LoadFromFile(_parameters.ScreenData._FilePath);
                    Page page = engine.Process(imagePix);

                    OCRResult = page.GetText();
                    // Newlines become spaces and carriage returns are dropped, so "a\r\nb" ends up
                    // as "a b".
                    OCRResult = Regex.Replace(OCRResult, "\n", " ");
                    OCRResult = Regex.Replace(OCRResult, "\r", string.Empty);
                }
                else
                {
                    // Pages that already carry text are read as they are; only pages without text
                    // are handed as image bytes to PerformOCRTesseract.
                    PdfLoadOptions options = new()
                    {
                        OCROptions =
                        {
                            OCRMode = OCRMode.OnPageWithoutText,
                            Method = PerformOCRTesseract
                        },
                        PreserveEmbeddedFonts = PropertyState.False
                    };

                    DocumentCore doc = DocumentCore.Load(_parameters.ScreenData._FilePath, options);
                    OCRResult = doc.Content.ToString();

                    OCRResult = Regex.Replace(OCRResult, "\n", " ");
                    OCRResult = Regex.Replace(OCRResult, "\r", string.Empty);
                }
            }
            return OCRResult;
        }
        /// <summary>
        /// Turns one image, possibly with several frames, into the bytes of a searchable PDF for
        /// the document loader to use in place of that page image.
        /// </summary>
        public byte[] PerformOCRTesseract(byte[] image)
        {
            var datadir = TessdataPath;
            // A random name inside the tessdata folder; the read and the cleanup both expect the
            // renderer's output at this name plus ".pdf".
            var rnd = Path.Combine(datadir, Path.GetRandomFileName());

            try
            {
                using (var renderer = ResultRenderer.CreatePdfRenderer(rnd, datadir, true))
                {
                    using (renderer.BeginDocument("Serachablepdf"))
                    {
                        using (var engine = new TesseractEngine(datadir, language, EngineMode.Default))
                        {
                            engine.DefaultPageSegMode = PageSegMode.Auto;

                            using (var imgstream = new MemoryStream(image))
                            {
                                var img = System.Drawing.Image.FromStream(imgstream);

                                // Each page frame becomes one PDF page, so a three-page TIFF
                                // yields three pages and a plain PNG yields one.
                                for (int f = 0; f < img.GetFrameCount(FrameDimension.Page); f++)
                                {
                                    img.SelectActiveFrame(FrameDimension.Page, f);

                                    using (var ms = new MemoryStream())
                                    {
                                        // Each frame is re-encoded as PNG so Pix can load it from
                                        // memory.
                                        img.Save(ms, ImageFormat.Png);
                                        var imageBytes = ms.ToArray();

                                        using (var pix = Pix.LoadFromMemory(imageBytes))
                                        {
                                            using (var pageResult = engine.Process(pix, "Serachablepdf"))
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
                // Read only after the using blocks have closed the document and the renderer.
                return File.ReadAllBytes(rnd + ".pdf");
            }
            catch (Exception ex)
            {
                // Rethrown as a plain Exception that carries only the message, prefixed with
                // "Error Tesseract: ".
                throw new Exception("Error Tesseract: " + ex.Message);
            }
            finally
            {
                // Runs on success and on failure, so the temporary PDF is removed once its bytes
                // have been read or the work has failed.
                if (File.Exists(rnd + ".pdf"))
                    File.Delete(rnd + ".pdf");
            }
        }

        /// <summary>
        /// Captures the whole primary screen from its origin, then crops the requested rectangle
        /// out of that capture.
        /// </summary>
        private string OCRWithCoordinates(OcrParameters _parameters)
        {
            string OCRResult = "";

            //Captura de pantalla con coordenadas
            Rectangle screenSize = Screen.PrimaryScreen.Bounds;
            var bitmap = new Bitmap(screenSize.Width, screenSize.Height);
            Graphics graph = Graphics.FromImage(bitmap);
            graph.CopyFromScreen(0, 0, 0, 0, bitmap.Size);

            // With a 1920x1080 screen, X=100, Y=50, Width=300, Height=200 lies inside; X=1800 with
            // Width=300 reaches 2100 and fails the check below.
            Rectangle rectCrop = new()
            {
                X = _parameters.ScreenData.PositionX,
                Y = _parameters.ScreenData.PositionY,
                Height = _parameters.ScreenData.Height,
                Width = _parameters.ScreenData.Width
            };
            // The whole rectangle must lie within the screen bounds, so a crop that only partly
            // overlaps throws the localized OcrException.
            if (!screenSize.Contains(rectCrop)) throw new OcrException(Translator.Localization.Translate("Coordinates_Limit", "BasicPackageTranslator"));
            Image CropBitmap = bitmap.Clone(rectCrop, bitmap.PixelFormat);

            if (_parameters.Language != "Español")
            {
                language = "eng";
            }

            TesseractEngine engine = new(TessdataPath, language);
            byte[] imageBytes;

            using (MemoryStream ms = new())
            {
                CropBitmap.Save(ms, ImageFormat.Png);
                imageBytes = ms.ToArray();
            }
            // The crop is passed through PNG bytes so Tesseract can load it as a Pix.
            Pix imagePix = Pix.LoadFromMemory(imageBytes);
            Page page = engine.Process(imagePix);

            OCRResult = page.GetText();
            OCRResult = Regex.Replace(OCRResult, "\n", " ");
            OCRResult = Regex.Replace(OCRResult, "\r", string.Empty);
            return OCRResult;
        }
    }

    /// <summary>
    /// Holds either a screen rectangle in pixels or a file path, and ReadFromPath selects which of
    /// the two RunOcr uses.
    /// </summary>
    public class OcrData
    {
        public int PositionX { get; set; }
        public int PositionY { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        [ParameterWithVariables]
        public string FilePath { get; set; }
        /// <summary>
        /// Left out of JSON, so it has to be filled during parameter parsing; it is the path that
        /// is actually loaded and OCRed.
        /// </summary>
        [JsonIgnore]
        public string _FilePath { get; set; }
        public bool ReadFromPath { get; set; }

        public ScreenCaptureParameters ImageOCR { get; set; }

        public OcrData()
        { }
    }

    public class OcrParameters
    {
        [ClassWithVariables]
        public OcrData ScreenData { get; set; }
        [JsonIgnore]
        public OcrData _ScreenData { get; set; }

        /// <summary>
        /// If no variable with this name exists, it is created with the String type; otherwise its
        /// value is replaced.
        /// </summary>
        public string VariableName { get; set; }
        public bool SaveToClipboard { get; set; }
        /// <summary>
        /// Compared against "Español" to choose between the Spanish and English traineddata.
        /// </summary>
        public string Language { get; set; }
        /// <summary>
        /// Used as the next activity both after success and after a caught failure.
        /// </summary>
        public Guid? IdNextActivityTrue { get; set; }
    }
}
