using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Telbenor.Base
{
    public static class GrayImage
    {
        /// <summary>
        /// Builds an 8-bit grayscale bitmap from row-major bytes, one per pixel; returns null
        /// unless data holds exactly cx times cy bytes.
        /// </summary>
        public static Bitmap BinaryToImage(Byte[] data, int cx, int cy)
        {
            if(data.Length != cx * cy)
                return null;
            
            Bitmap image = new Bitmap(cx, cy, PixelFormat.Format8bppIndexed);

            ColorPalette pal = image.Palette;
            // Palette index p maps to gray level p, so the byte value is the shade.
            for (int p = 0; p < pal.Entries.Length; ++p)
                pal.Entries[p] = Color.FromArgb(255, p, p, p);
            image.Palette = pal;

            Rectangle rc = new Rectangle(0, 0, cx, cy);
            BitmapData bd = image.LockBits(rc, ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);

            // Rows are padded to the stride, so a row starts at stride times y, not cx times y.
            int stride = (bd.Stride > 0) ? bd.Stride : -bd.Stride;
            IntPtr ip = bd.Scan0;
            int nMemSize = stride * cy;
            Byte[] pixels = new Byte[nMemSize];

            for (int y = 0; y < cy; ++y)
            {	
                int pos = stride * y;
                // A negative stride means bottom-up storage, so row y goes to the mirrored row.
                if(bd.Stride < 0)
                   pos = stride * (cy - y - 1);
                for (int x = 0; x < cx; ++x)
                {
                    pixels[pos + x] = data[y * cx + x];

                }					
		    }

            // The whole padded buffer is copied in one go, padding bytes included.
            Marshal.Copy(pixels, 0, ip, nMemSize);
            image.UnlockBits(bd);
            return image;
        }

        /// <summary>
        /// Reverse of BinaryToImage; only 256 by 256 8-bit indexed bitmaps are read, otherwise
        /// null. Palette is ignored, the raw indexes are returned.
        /// </summary>
        public static Byte[] ImageToBinary(Bitmap bmp)
        {
            if (bmp.Width != 256 || bmp.Height != 256 || bmp.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                return null;
            }

            Rectangle rc = new Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData bd = bmp.LockBits(rc, ImageLockMode.ReadOnly, bmp.PixelFormat);

            int stride = (bd.Stride > 0) ? bd.Stride : -bd.Stride;
            IntPtr ip = bd.Scan0;
            int nMemSize = stride * bmp.Height;
            Byte[] pixels = new Byte[nMemSize];

            Marshal.Copy(ip, pixels, 0, nMemSize);
            // Pixels are copied out first so the bits can be unlocked before reading; bd.Stride
            // stays usable afterwards.
            bmp.UnlockBits(bd);

            Byte[] pbtImage = new Byte[bmp.Width * bmp.Height];

            for (int y = 0; y < bmp.Height; ++y)
            {
                int pos = stride * y;
                if (bd.Stride < 0)
                    pos = stride * (bmp.Height - y - 1);
                for (int x = 0; x < bmp.Width; ++x)
                {
                    pbtImage[y * bmp.Width + x] = pixels[pos + x];

                }
            }

            return pbtImage;
        }
    }


}
