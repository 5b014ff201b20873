// Stand-in for the host's Engine.Images: captures the X screen (Graphics.CopyFromScreen under Xvfb) and searches it pixel by pixel.
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Loader;

namespace Engine.Images
{
    public class ImageData
    {
        public string Name { get; set; }
        public string ImageBase64 { get; set; }
        public Point ImagePosition { get; set; }
        public Size ImageSize { get; set; }
        public double Threshold { get; set; }
        public int AreaTop { get; set; }
        public int AreaLeft { get; set; }
        public int AreaBottom { get; set; }
        public int AreaRight { get; set; }
    }

    public static class ImageComparer
    {
        private const int ChannelTolerance = 16;

        static ImageComparer()
        {
            // System.Drawing asks for "libX11"; Debian ships only libX11.so.6 without its -dev package.
            AssemblyLoadContext.Default.ResolvingUnmanagedDll += (assembly, name) =>
                name == "libX11" && NativeLibrary.TryLoad("libX11.so.6", out var handle) ? handle : IntPtr.Zero;
        }

        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(string display);
        [DllImport("libX11.so.6")] private static extern int XDefaultScreen(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XDisplayWidth(IntPtr display, int screen);
        [DllImport("libX11.so.6")] private static extern int XDisplayHeight(IntPtr display, int screen);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);

        /// <summary>Size of the X screen named by DISPLAY.</summary>
        public static Size ScreenSize()
        {
            var display = XOpenDisplay(null);
            if (display == IntPtr.Zero) throw new InvalidOperationException("No X display (DISPLAY=" + Environment.GetEnvironmentVariable("DISPLAY") + ")");
            try
            {
                var screen = XDefaultScreen(display);
                return new Size(XDisplayWidth(display, screen), XDisplayHeight(display, screen));
            }
            finally { XCloseDisplay(display); }
        }

        public static Bitmap CaptureScreen()
        {
            var size = ScreenSize();
            var bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            using (var graphics = Graphics.FromImage(bitmap))
                graphics.CopyFromScreen(0, 0, 0, 0, size);
            return bitmap;
        }

        /// <summary>Centre of <paramref name="image"/> found on the screen within its Area margins around its saved position
        /// (shifted by where <paramref name="anchor"/>, saved relative to the image, was found, when given); (-1,-1) when not found. A margin of -1 reaches the screen edge.</summary>
        public static Point SearchImage(ImageData image, ImageData anchor = null)
        {
            using var screen = CaptureScreen();
            var screenPixels = Pixels(screen);
            var offset = Point.Empty;
            if (anchor != null)
            {
                var anchorFound = Find(screenPixels, screen.Size, anchor, image.ImagePosition, out _);
                if (anchorFound.X < 0) return new Point(-1, -1);
                offset = new Point(anchorFound.X - anchor.ImagePosition.X - image.ImagePosition.X, anchorFound.Y - anchor.ImagePosition.Y - image.ImagePosition.Y);
            }
            var found = Find(screenPixels, screen.Size, image, offset, out var size);
            if (found.X < 0) return found;
            return new Point(found.X + size.Width / 2, found.Y + size.Height / 2);
        }

        /// <summary>Top-left corner where the image matches, or (-1,-1).</summary>
        private static Point Find(int[] screen, Size screenSize, ImageData data, Point offset, out Size size)
        {
            using var bitmap = new Bitmap(new MemoryStream(Convert.FromBase64String(data.ImageBase64)));
            size = bitmap.Size;
            var pixels = Pixels(bitmap);
            int w = bitmap.Width, h = bitmap.Height;
            int x0 = data.ImagePosition.X + offset.X, y0 = data.ImagePosition.Y + offset.Y;
            int left = data.AreaLeft < 0 ? 0 : Math.Max(0, x0 - data.AreaLeft);
            int top = data.AreaTop < 0 ? 0 : Math.Max(0, y0 - data.AreaTop);
            int right = data.AreaRight < 0 ? screenSize.Width - w : Math.Min(screenSize.Width - w, x0 + data.AreaRight);
            int bottom = data.AreaBottom < 0 ? screenSize.Height - h : Math.Min(screenSize.Height - h, y0 + data.AreaBottom);

            // Threshold is the share of pixels that must match (0.9 or 90); 0 asks for every pixel.
            double threshold = data.Threshold > 1 ? data.Threshold / 100 : data.Threshold <= 0 ? 1 : data.Threshold;
            int allowedMisses = (int)Math.Floor(w * h * (1 - threshold));

            for (int y = top; y <= bottom; y++)
                for (int x = left; x <= right; x++)
                    if (Matches(screen, screenSize.Width, pixels, w, h, x, y, allowedMisses)) return new Point(x, y);
            return new Point(-1, -1);
        }

        private static bool Matches(int[] screen, int screenWidth, int[] image, int w, int h, int x, int y, int allowedMisses)
        {
            int misses = 0;
            for (int j = 0; j < h; j++)
                for (int i = 0; i < w; i++)
                {
                    int a = screen[(y + j) * screenWidth + x + i], b = image[j * w + i];
                    if (Math.Abs(((a >> 16) & 255) - ((b >> 16) & 255)) > ChannelTolerance
                        || Math.Abs(((a >> 8) & 255) - ((b >> 8) & 255)) > ChannelTolerance
                        || Math.Abs((a & 255) - (b & 255)) > ChannelTolerance)
                        if (++misses > allowedMisses) return false;
                }
            return true;
        }

        private static int[] Pixels(Bitmap bitmap)
        {
            var rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            var bits = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                var pixels = new int[bitmap.Width * bitmap.Height];
                for (int row = 0; row < bitmap.Height; row++)
                    Marshal.Copy(bits.Scan0 + row * bits.Stride, pixels, row * bitmap.Width, bitmap.Width);
                return pixels;
            }
            finally { bitmap.UnlockBits(bits); }
        }
    }
}
