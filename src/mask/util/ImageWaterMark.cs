using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace mask.util
{
	public partial class ImageWaterMark
	{
		public ImageWaterMark(string image, string text)
		{
			global::sellano.Startup.EnsureInitialized();
			OnCreated(this);
			this.imagePath = image;
			this.waterMarkText = text;
			// A path containing this marker is left untouched; otherwise the caption is written
			// from the constructor.
			if (!image.Contains(GetString(950)))
			{
				this.SaveWaterMark(text);
			}
		}

		partial void OnCreated(ImageWaterMark instance);

		private static string GetString(int id)
		{
			return global::y.bs.dbk(id);
		}

		private void SaveWaterMark(string text)
		{
			// A missing file or a failed read, draw or save reaches the caller.
			if (!File.Exists(this.imagePath))
			{
				throw new FileNotFoundException(GetString(962));
			}
			if (text == string.Empty)
			{
				return;
			}
			Bitmap source = new Bitmap(this.imagePath);
			// Copying and disposing the source releases the file lock so the save can
			// overwrite the same path.
			Bitmap image = new Bitmap(source);
			source.Dispose();
			using (image)
			using (Graphics graphics = Graphics.FromImage(image))
			{
				int fontSize = 16;
				int textWidth = 180;
				// Centres a 180x50 box, e.g. 400x300 gives left 110 and top 125.
				int left = image.Width > textWidth ? (image.Width - textWidth) / 2 : 0;
				int top = image.Height > 50 ? (image.Height - 50) / 2 : 0;
				RectangleF layoutRectangle = new RectangleF(left, top, image.Width, image.Height);
				using (Font font = new Font(GetString(1008), fontSize, FontStyle.Bold))
				using (Brush brush = new SolidBrush(Color.White))
				{
					graphics.DrawString(text, font, brush, layoutRectangle);
				}
				// Always written as JPEG, whatever the original format.
				image.Save(this.imagePath, ImageFormat.Jpeg);
			}
		}

		private string imagePath;

		private string waterMarkText;
	}
}
