using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace FenraFen
{
    /// <summary>
    /// Turns stored signatures into bitmaps: ink strokes saved from an InkCanvas (ISF), or an image file.
    /// </summary>
    public static class InkCanvasSignatureHelper
    {
        public static Bitmap GetBitmapFromImageSignatureData(byte[] SignatureData)
        {
            if (SignatureData == null || SignatureData.Length == 0)
                return null;
            using (MemoryStream ms = new MemoryStream(SignatureData))
            using (Image image = Image.FromStream(ms))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// Draws the strokes black on white, at their own size plus a small margin.
        /// </summary>
        public static Bitmap GetBitmapFromStrokeSignatureData(byte[] SignatureData)
        {
            if (SignatureData == null || SignatureData.Length == 0)
                return null;
            StrokeCollection strokes;
            using (MemoryStream ms = new MemoryStream(SignatureData))
                strokes = new StrokeCollection(ms);
            Rect bounds = strokes.GetBounds();
            int width = (int)System.Math.Ceiling(bounds.Right) + 10;
            int height = (int)System.Math.Ceiling(bounds.Bottom) + 10;

            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                dc.DrawRectangle(System.Windows.Media.Brushes.White, null, new Rect(0, 0, width, height));
                strokes.Draw(dc);
            }
            RenderTargetBitmap target = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            target.Render(visual);
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(target));
            using (MemoryStream png = new MemoryStream())
            {
                encoder.Save(png);
                return GetBitmapFromImageSignatureData(png.ToArray());
            }
        }
    }
}
