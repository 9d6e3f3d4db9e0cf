/*
 * Conversions between GDI+ images, WPF image types, byte arrays and brushes, plus JPEG encoding
 * with a size cap, scaling and pixel recolouring. Byte arrays are the common exchange form:
 * decoding goes through a MemoryStream into Image.FromStream or a BitmapImage, and encoding goes
 * through Save into a MemoryStream. ConvertByteArrayToImageBrush decodes on the caller's thread
 * and hands the bitmap to ImageComplete on a Dispatcher, which builds the brush through
 * CreateBrushFromBitmap and passes it to the caller's callback. Several encoders discard
 * exceptions and return an empty array.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Image = System.Drawing.Image;
using Color = System.Drawing.Color;
using Encoder = System.Drawing.Imaging.Encoder;

namespace FenraFen
{
    public static class ImageHelper
    {

        /// <summary>
        /// Byte limit that the truncating JPEG path tries to get under by lowering quality.
        /// </summary>
        private const int MAX_IMAGE_SIZE = 40960; //40k
        /// <summary>
        /// Quality floor; the truncating loop stops once quality drops below this.
        /// </summary>
        private const int MIN_COMPRESSION = 25;

        /// <summary>
        /// Frees the GDI bitmap handle returned by Bitmap.GetHbitmap, which is not released on its
        /// own.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        private delegate void ImageCompleteDelegate(Grid contentGrid, Bitmap bitmap, SetImageBrushDelegate setImgCallback, Int32 BackgroundStretch, Int32 BackgroundTile);

        public delegate void SetImageBrushDelegate(Grid contentGrid, ImageBrush brImg, Int32 Width, Int32 Height, int BackgroundStretch, Int32 BackgroundTile);
        /// <summary>
        /// Does nothing unless data, dispatcher and callback are all non-null. Dispatcher.Invoke
        /// runs synchronously, so the decoded image and its stream stay alive while ImageComplete
        /// uses them and are disposed only after it returns.
        /// </summary>
        static public void ConvertByteArrayToImageBrush(Dispatcher Disp, Grid contentGrid, Byte[] imageData, SetImageBrushDelegate setImgCallback, Int32 BackgroundStretch, Int32 BackgroundTile)
        {
            if ((imageData != null) && (Disp != null) && (setImgCallback != null))
                using (var ms = new MemoryStream(imageData))
                using (var bmap = Image.FromStream(ms))
                    Disp.Invoke(new ImageCompleteDelegate(ImageComplete), contentGrid, bmap, setImgCallback, BackgroundStretch, BackgroundTile);
        }

        /// <summary>
        /// Returns an empty ImageBrush if any step fails, since the exception is discarded.
        /// </summary>
        static private ImageBrush CreateBrushFromBitmap(Bitmap bmp)
        {
            ImageBrush brImg = new ImageBrush();
            try
            {
                // The HBITMAP has to be released with DeleteObject once the BitmapSource has been
                // created from it.
                IntPtr hBitmap = bmp.GetHbitmap();
                brImg = new System.Windows.Media.ImageBrush(System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions()));
                DeleteObject(hBitmap);
                hBitmap = IntPtr.Zero;
            }
            catch { }
            return brImg;
        }

        static private void ImageComplete(Grid contentGrid, Bitmap bitmap, SetImageBrushDelegate setImgCallback, Int32 BackgroundStretch, Int32 BackgroundTile)
        {
            ImageBrush brImg = CreateBrushFromBitmap(bitmap);
            if (setImgCallback == null)
                return;
            // The callback receives the brush together with the bitmap's pixel width and height,
            // so the caller can size or tile the background.
            setImgCallback(contentGrid, brImg, bitmap.Width, bitmap.Height, BackgroundStretch, BackgroundTile);
            brImg = null;
        }
        public static BitmapImage ConvertBitmapToBitmapImage(Bitmap bitmap)
        {
            using (var memory = new MemoryStream())
            {
                // Round trip through PNG. OnLoad makes the BitmapImage read everything during
                // EndInit, so the stream can be disposed when the using block ends. Freeze lets
                // the image be used from other threads.
                bitmap.Save(memory, System.Drawing.Imaging.ImageFormat.Png);
                memory.Position = 0;

                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memory;
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
                bitmapImage.Freeze();
                return bitmapImage;
            }
        }
        public static BitmapImage ConvertByteArrayToBitmapImage(this byte[] ByteArray)
        {
            var bitmapImage = new BitmapImage();
            using (var memory = new MemoryStream(ByteArray))
            {
                // An empty array leaves the BitmapImage uninitialised and returns it as it is
                // instead of throwing.
                if (memory.Length > 0)
                {
                    bitmapImage.BeginInit();
                    memory.Seek(0, SeekOrigin.Begin);
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.StreamSource = memory;
                    bitmapImage.EndInit();
                }
            }

            return bitmapImage;
        }
        /// <summary>
        /// GDI+ needs the stream to stay open for the life of an image made with FromStream; here
        /// it is left open for the image to use.
        /// </summary>
        public static Image ConvertByteArrayToImage(byte[] ByteArray)
        {
            Image Img;
            var ms = new MemoryStream(ByteArray);
            Img = Image.FromStream(ms);

            return Img;
        }
        public static byte[] ConvertImageToByteArray(this Image Image, ImageFormat FormatOfImage)
        {
            // Starts as an empty array and stays that way if saving fails, since the exception is
            // discarded.
            byte[] ByteArray = new byte[0];
            try
            {
                using (var memory = new MemoryStream())
                {
                    Image.Save(memory, FormatOfImage);
                    ByteArray = memory.ToArray();
                }
            }
            catch { }
            return ByteArray;
        }
        public static byte[] ConvertBitmapToByteArray(Bitmap Bitmap, ImageFormat FormatOfImage)
        {
            byte[] ByteArray = new byte[0];
            try
            {
                using (var memory = new MemoryStream())
                {
                    Bitmap.Save(memory, FormatOfImage);
                    ByteArray = memory.ToArray();
                }
            }
            catch { }
            return ByteArray;
        }
        public static Bitmap ConvertByteArrayToBitmap(byte[] ByteArray)
        {
            ImageConverter converter = new ImageConverter();
            Image ByteImg = (Image)converter.ConvertFrom(ByteArray);
            return new Bitmap(ByteImg);
        }
        public static byte[] ConvertBitmapToJpegByteArray(this Bitmap Bitmap, int Quality)
        {
            // If no encoder matches image/jpeg this is null; Save then fails inside the try and an
            // empty array is returned.
            ImageCodecInfo jpegCoder = GetEncoderInfo("image/jpeg");

            EncoderParameter qualityParam = new EncoderParameter(Encoder.Quality, Convert.ToInt64(Quality));
            EncoderParameters encoderParameters = new EncoderParameters(1);
            encoderParameters.Param[0] = qualityParam;
            byte[] ByteArray = new Byte[0];
            try
            {
                using (var memory = new MemoryStream())
                {
                    Bitmap.Save(memory, jpegCoder, encoderParameters);
                    ByteArray = memory.ToArray();
                }
            }
            catch { }

            return ByteArray;
        }
        public static byte[] ConvertBitmapToJpegByteArray(Bitmap Bitmap, int Quality, bool TruncateLargeImage)
        {
            if (Quality < MIN_COMPRESSION)
                Quality = MIN_COMPRESSION;

            // Every call therefore encodes first at quality 100.
            Quality = 100;  //Try new larger size images. 4/20/2018

            // On a self-hosted server truncation is switched off and the full-quality bytes are
            // returned.
            if (ServerHelper.ServerHelper.IsSelfHosted)
                TruncateLargeImage = false; //for QuickAddxp in db history causes error with sql changing string to text.

            byte[] ByteArray = ConvertBitmapToJpegByteArray(Bitmap, Quality);

            if (!TruncateLargeImage)
                return ByteArray;

            Bitmap OrgBitmap = Bitmap;

            // Each pass lowers quality by 5 and re-encodes until the result fits MAX_IMAGE_SIZE.
            // The check runs before the decrement, so at 25 one more pass runs at 20 and then
            // stops. The lowest quality tried is 20, and the result is returned even if it is
            // still over the limit. An empty result from a failed encode also ends the loop.
            while ((ByteArray != null) && (ByteArray.GetLength(0) > MAX_IMAGE_SIZE) && !(Quality < MIN_COMPRESSION))
            {
                //reduce qulity by 5 until under limit
                Quality -= 5;
                ByteArray = ConvertBitmapToJpegByteArray(OrgBitmap, Quality);
            }

            return ByteArray;
        }

        public static ImageCodecInfo GetEncoderInfo(String MimeType)
        {
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            foreach (ImageCodecInfo enc in encoders)
            {
                // MIME types compare case-insensitively; null is returned when no installed
                // encoder matches.
                if (enc.MimeType.Equals(MimeType, StringComparison.InvariantCultureIgnoreCase))
                {
                    return enc;
                }
            }

            return null;
        }

        public static Bitmap ResizeBitmap(this Bitmap Bitmap, int Width, int Height)
        {
            Bitmap ResultBitMap = new Bitmap(Width, Height);
            using (var graphAjust = System.Drawing.Graphics.FromImage(ResultBitMap))
            {
                graphAjust.DrawImage(Bitmap, 0, 0, Width, Height);
            }

            // The input bitmap is disposed here, so callers must use only the returned bitmap;
            // setting the parameter to null does not affect the caller's variable.
            Bitmap.Dispose();
            Bitmap = null;

            return ResultBitMap;
        }

        public static Bitmap MakeWhiteTransparent(Bitmap b, Boolean MakeNonWhiteBlack = true)
        {
            for (int height = 0; height < b.Height; height++)
            {
                for (int width = 0; width < b.Width; width++)
                {
                    Color Color = b.GetPixel(width, height);

                    // Both sides are rebuilt with FromArgb so the comparison is on the ARGB value
                    // alone, since Color equality otherwise also compares whether a colour is
                    // named. Only exact opaque white becomes transparent, and the bitmap is
                    // changed in place.
                    if (System.Drawing.Color.FromArgb(Color.ToArgb()) == System.Drawing.Color.FromArgb(System.Drawing.Color.White.ToArgb()))
                    {
                        b.SetPixel(width, height, System.Drawing.Color.Transparent);
                    }
                    else
                    {
                        // Other pixels get alpha 255 minus their integer RGB average, so darker
                        // pixels are more opaque: (60, 90, 120) averages 90 and gets alpha 165,
                        // and black stays fully opaque. With MakeNonWhiteBlack the colour becomes
                        // black; otherwise the original RGB is kept.
                        Int32 v = (Int32)((Color.R + Color.G + Color.B) / 3);
                        if (MakeNonWhiteBlack)
                            b.SetPixel(width, height, System.Drawing.Color.FromArgb(255 - v, 0, 0, 0));
                        else
                            b.SetPixel(width, height, System.Drawing.Color.FromArgb(255 - v, (Int32)Color.R, (Int32)Color.G, (Int32)Color.B));
                    }
                }
            }

            return b;
        }

        public static BitmapImage ImageToBitmapImage(this Image Image)
        {
            var bitmapImage = new BitmapImage();
            using (var memory = new MemoryStream())
            {
                // Same round trip as ConvertBitmapToBitmapImage, but through BMP and without
                // Freeze.
                Image.Save(memory, System.Drawing.Imaging.ImageFormat.Bmp);
                memory.Position = 0;
                if (memory.Length > 0)
                {
                    bitmapImage.BeginInit();
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.StreamSource = memory;
                    bitmapImage.EndInit();
                }
            }

            return bitmapImage;
        }

        public static Image BitmapImageToImage(this BitmapImage bitmapImage)
        {
            // Reads from the BitmapImage's StreamSource at its current position, so this needs a
            // BitmapImage built from a stream that is still open and readable.
            Image image = Image.FromStream(bitmapImage.StreamSource);
            return image;
        }

        public static byte[] ResizeImgBytes(byte[] ImgByte, Int32 Width = 113)
        {
            Image Img = FenraFen.ImageHelper.ConvertByteArrayToImage(ImgByte);
            // The image is fitted into a fixed 150 by 200 canvas filled with white.
            Bitmap ResultBitMap = new Bitmap(150, 200);
            using (var graphAjust = System.Drawing.Graphics.FromImage(ResultBitMap))
            {
                graphAjust.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphAjust.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphAjust.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                graphAjust.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                Double dScaleW = 150D / Img.Width;
                Double dScaleH = 200D / Img.Height;

                // Taking the smaller of the two ratios keeps the aspect ratio while fitting both
                // sides. Note that nScaleH holds the scaled width and nScaleW the scaled height. A
                // 300 x 200 image gives factor 0.5 and is drawn 150 x 100 at X 0, Y 50, with white
                // bands filling the rest.
                Double ScaleFactor = (dScaleW < dScaleH ? dScaleW : dScaleH);
                Int32 nScaleW = Convert.ToInt32(Img.Height * ScaleFactor);
                Int32 nScaleH = Convert.ToInt32(Img.Width * ScaleFactor);
                Int32 X = Convert.ToInt32((150D - (Img.Width * ScaleFactor)) / 2);
                Int32 Y = Convert.ToInt32((200D - (Img.Height * ScaleFactor)) / 2);
                graphAjust.Clear(Color.White);
                graphAjust.DrawImage(Img, X, Y, nScaleH, nScaleW);

            }

            // Encoded as JPEG through ConvertImageToByteArray, so a failed save yields an empty
            // array.
            return FenraFen.ImageHelper.ConvertImageToByteArray(ResultBitMap, ImageFormat.Jpeg);
        }

        public static System.Drawing.Size GetJpegImageSize(byte[] ByteArray)
        {

            var stream = new System.IO.MemoryStream(ByteArray);
            // Any format GDI+ can decode works here, not only JPEG; only the dimensions are read.
            System.Drawing.Image img = System.Drawing.Image.FromStream(stream);
            int height = img.Height;
            int width = img.Width;
            return new System.Drawing.Size(width, height);
        }
    }
}
