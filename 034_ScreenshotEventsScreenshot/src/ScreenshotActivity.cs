/*
 * Captures the desktop, starting at the screen origin, into a PNG file. The constructor copies the
 * incoming activity's properties onto itself, then reads the screenshot parameters and resolves
 * variables in them. RunScreenshot then makes sure the target folder exists and captures the
 * screen at the size the device reports. It reports success or failure as an ActivityResult rather
 * than throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Exceptions;
using Parser;
using Exceptions.generic;
using DataModels.Parameters;
using Translator;
using DataModels;
using Logger;

namespace ScreenshotEvents.Screenshot {
	internal class ScreenshotActivity: BaseActivity {
		private ScreenshotParameters _parameters;
		/// <summary>
		/// Index values passed to GetDeviceCaps to read the desktop width and height in pixels.
		/// </summary>
		private const int DESKTOP_HORZRES = 118;
		private const int DESKTOP_VERTRES = 117;

		[DllImport("user32.dll")]
		private static extern IntPtr GetDC(IntPtr hwnd);

		[DllImport("user32.dll")]
		private static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

		[DllImport("user32.dll")]
		private static extern IntPtr GetDesktopWindow();

		[DllImport("gdi32.dll")]
		private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

		public ScreenshotActivity(BaseActivity activity, List<Variable> variables) {
			foreach(PropertyInfo property in activity.GetType().GetProperties()) {
				// Each public property of the source activity is copied to the property of the
				// same name here, so this type must expose every property of the source's runtime
				// type.
				GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
			}

			ScreenshotParameters tempParameters = JsonActivityParser.MapJsonToClass<ScreenshotParameters>(this.ActivityParameters);
			// The underscore-prefixed properties are ignored by JSON, so RunScreenshot depends on
			// this resolution step, which gets the current variable list, for the values it uses.
			_parameters = JsonActivityParser.ParseActivity2<ScreenshotParameters>(tempParameters, variables, true);
		}

		public ActivityResult RunScreenshot(List<Variable> variables, ILogger logger) {
			try {
				if(!Directory.Exists(_parameters._Path)) {
					Directory.CreateDirectory(_parameters._Path);
				}

				// The extension is always appended, so an imageName of "report" gives "report.png"
				// inside _Path.
				CaptureScreen(_parameters._Path, _parameters._imageName + ".png");

				return this.BuildActivityResult(true, false, this.SingleOutput, 0, _parameters.IdNextActivityTrue, null, null);
			} catch(Exception ex) {
				// Any failure, from creating the folder to saving the image, becomes a failed
				// result that wraps the exception; it still names IdNextActivityTrue as the next
				// step.
				return this.BuildActivityResult(false, true, this.SingleOutput, 0, _parameters.IdNextActivityTrue, null, new ExecuteAppException(Localization.Translate("Screenshot_ExceptionGeneric","BasicPackageTranslator"), ex));
			}
		}

		private void CaptureScreen(string path, string imageName) {
			Size desktopSize = GetDesktopSize();
			using(var bmpScreenshot = new Bitmap(desktopSize.Width, desktopSize.Height, PixelFormat.Format32bppArgb)) {
				using(var g = Graphics.FromImage(bmpScreenshot)) {
					g.CopyFromScreen(0, 0, 0, 0, desktopSize, CopyPixelOperation.SourceCopy);
				}

				string completePath = Path.Combine(path, imageName);
				// An existing file with the same name is removed first so the new capture replaces
				// it.
				if(File.Exists(completePath))
					File.Delete(completePath);

				bmpScreenshot.Save(completePath, ImageFormat.Png);
			}
		}

		private Size GetDesktopSize() {
			IntPtr hwnd = GetDesktopWindow();
			// The device context is held only long enough to read the width and height, then
			// released before returning.
			IntPtr desktopDC = GetDC(hwnd);
			int desktopWidth = GetDeviceCaps(desktopDC, DESKTOP_HORZRES);
			int desktopHeight = GetDeviceCaps(desktopDC, DESKTOP_VERTRES);
			ReleaseDC(hwnd, desktopDC);
			return new Size(desktopWidth, desktopHeight);
		}
	}
}
