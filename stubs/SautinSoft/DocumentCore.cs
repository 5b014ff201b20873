// Stands in for SautinSoft.Document (commercial, not served): only the members 030_OcrEvents and
// 031_OcrEventsIde call. Loading a PDF hands text extraction on to PdfPig; pages chosen by
// OCROptions.OCRMode have their images passed to OCROptions.Method (which returns a PDF with a
// text layer) and the text of that PDF is read with PdfPig as well.
using UglyToad.PdfPig;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace SautinSoft.Document
{
    public enum PropertyState { Yes, False }

    public enum OCRMode { OnPageWithoutText, AllPages }

    public class OCROptions
    {
        public OCRMode OCRMode { get; set; }
        public Func<byte[], byte[]> Method { get; set; }
    }

    public class PdfLoadOptions
    {
        public OCROptions OCROptions { get; } = new OCROptions();
        public PropertyState PreserveEmbeddedFonts { get; set; }
    }

    public class DocumentContent
    {
        private readonly string _text;
        public DocumentContent(string text) { _text = text; }
        public override string ToString() => _text;
    }

    public class DocumentCore
    {
        public DocumentContent Content { get; private set; }

        public static DocumentCore Load(string path, PdfLoadOptions options)
        {
            var pages = new List<string>();
            using (var pdf = PdfDocument.Open(path))
            {
                foreach (var page in pdf.GetPages())
                {
                    string text = ContentOrderTextExtractor.GetText(page);
                    bool ocr = options.OCROptions.Method != null
                        && (options.OCROptions.OCRMode == OCRMode.AllPages || text.Trim().Length == 0);
                    if (ocr)
                    {
                        text = "";
                        foreach (var image in page.GetImages())
                        {
                            if (!image.TryGetPng(out var png)) continue;
                            using (var result = PdfDocument.Open(options.OCROptions.Method(png)))
                                text += string.Join("\n", result.GetPages().Select(p => ContentOrderTextExtractor.GetText(p)));
                        }
                    }
                    pages.Add(text);
                }
            }
            return new DocumentCore { Content = new DocumentContent(string.Join("\n", pages)) };
        }
    }
}
