/*
 * Turns photos of three fixed sizes into 256x256 8-bit grayscale images through get_256image, and
 * returns null for a null input or any other size. Each accepted size has its own scale-and-crop
 * sequence through ResizeBitmap and rezie_256 that ends in a 200x240 region.
 * CreateLargeIconForImage then fits that region onto a white 256x256 canvas. The optional mirror
 * is applied before ColorToGrayscale builds the final palette image. Every step returns a new
 * Bitmap, and no intermediate is disposed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Telbenor.Base
{
    public class ImageResize
    {
        /// <summary>
        /// Stretches the whole source to exactly nWidth x nHeight without keeping the aspect ratio;
        /// the using block disposes the Graphics even though the return sits inside it.
        /// </summary>
        private static Bitmap ResizeBitmap(Bitmap b, int nWidth, int nHeight)
        {
            Bitmap result = new Bitmap(nWidth, nHeight);
            using (Graphics g = Graphics.FromImage((Image)result))
            {
                g.DrawImage(b, 0, 0, nWidth, nHeight);
                return result;
            }
        }

        /// <summary>
        /// Returns a new bitmap in the same pixel format holding only the given rectangle; the
        /// rectangle must lie inside scan or Clone throws.
        /// </summary>
        private static Bitmap rezie_256(Bitmap scan, int crop_left, int crop_top, int width, int height)
        {
            //裁剪图像

            Rectangle rect = new Rectangle(crop_left, crop_top, width, height);
            scan = scan.Clone(rect, scan.PixelFormat);
            return scan;
        }

        /// <summary>
        /// Scales src uniformly so its relatively larger side becomes 256 and draws it 20 pixels
        /// from the left on white. For a 200x240 input the ratio is max(0.781, 0.9375) = 0.9375,
        /// giving 213.3x256, so columns 0 to 19 and about 234 to 255 stay white.
        /// </summary>
        private static Bitmap CreateLargeIconForImage(Bitmap src)
        {
            Bitmap dest = new Bitmap(256, 256);
            Graphics g = Graphics.FromImage(dest);
            g.FillRectangle(Brushes.White, 0, 0, dest.Width, dest.Height);
            //src 为用户头像，dest为图像模板
            float ratio = Math.Max((float)(src.Width / 256f), (float)(src.Height / 256f));
            //参数代表人脸左上角位置
            PointF point = new PointF(20, 0);
            SizeF size = new SizeF(src.Width / ratio, src.Height / ratio);
            g.DrawImage(src, new RectangleF(point, size));

            return dest;
        }

        /// <summary>
        /// The palette maps index n to gray n, so each output byte is the luminance itself. 8bpp
        /// input is cloned and only given this palette, so its existing indices are read as gray
        /// levels; formats other than 24 and 32 bpp throw.
        /// </summary>
        private static unsafe Bitmap ColorToGrayscale(Bitmap bmp)
        {
            int nWidth = bmp.Width;
            int nHeight = bmp.Height;
            int nPixelFormatBytes;

            Bitmap bmpGray = new Bitmap(nWidth, nHeight, PixelFormat.Format8bppIndexed);
            //将彩色格式转为Format8bppIndexed格式，红（0.299）+绿（0.587）+蓝（0.114）

            ColorPalette monoPalette = bmpGray.Palette;
            for (int counter = 0; counter < 256; counter++)
            {
                Color tmp = Color.FromArgb(255, counter, counter, counter);
                monoPalette.Entries[counter] = Color.FromArgb(255, counter, counter, counter);
            }
            bmpGray.Palette = monoPalette;
            if (bmp.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                bmpGray = (Bitmap)bmp.Clone();
                bmpGray.Palette = monoPalette;
                return bmpGray;
            }

            switch (bmp.PixelFormat)
            {
                case PixelFormat.Format24bppRgb: nPixelFormatBytes = 3; break;
                case PixelFormat.Format32bppArgb: nPixelFormatBytes = 4; break;
                case PixelFormat.Format32bppRgb: nPixelFormatBytes = 4; break;
                default: throw new InvalidOperationException("Image format not supported");
            }

            //锁定位图数据
            BitmapData targetData = bmp.LockBits(
                new Rectangle(0, 0, nWidth, nHeight),
                ImageLockMode.ReadOnly, bmp.PixelFormat);
            BitmapData targetDataGray = bmpGray.LockBits(
                new Rectangle(0, 0, nWidth, nHeight),
                ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);

            //三通道，每通道占8bit，灰度图像8位
            int nTargetStride = targetData.Stride;
            // Rows are addressed by stride rather than width times bytes per pixel because each
            // row may be padded.
            int nTargetGrayStride = targetDataGray.Stride;
            byte* p8Target = (byte*)targetData.Scan0.ToPointer();
            byte* p8TargetGray = (byte*)targetDataGray.Scan0.ToPointer();

            byte R, G, B;

            //彩色转为灰度, R/G/B分量会转换成灰度值
            if (nPixelFormatBytes == 3)
            {
                for (int nHeight_temp = 0; nHeight_temp < nHeight; ++nHeight_temp)
                {
                    int R8_Counter = 0;
                    int R24_Counter = 0;
                    // R24_Counter is the pixel column and output byte index, while R8_Counter is
                    // the byte offset in the source row; memory order is blue, green, red, hence
                    // the +2 for red.
                    for (; R24_Counter < nWidth; R24_Counter++, R8_Counter = R8_Counter + 3)
                    {//nTargetStride 和 nTargetGrayStride为图像一行字节数 
                        R = p8Target[nHeight_temp * nTargetStride + R8_Counter + 2];
                        G = p8Target[nHeight_temp * nTargetStride + R8_Counter + 1];
                        B = p8Target[nHeight_temp * nTargetStride + R8_Counter];
                        // The weights sum to 1, so the result stays within 0..255; the cast
                        // truncates, e.g. R=200, G=100, B=50 gives 124.2 and stores 124.
                        p8TargetGray[nHeight_temp * nTargetGrayStride + R24_Counter] = (byte)(0.299f * R + 0.587f * G + 0.114f * B);
                    }
                }
            }
            else
            {
                for (int nHeight_temp = 0; nHeight_temp < nHeight; ++nHeight_temp)
                {
                    int R8_Counter = 0;
                    int R24_Counter = 0;
                    // Same walk with a 4-byte step that ignores the fourth byte; the canvas from
                    // CreateLargeIconForImage is created in the default 32bpp ARGB format and
                    // takes this branch.
                    for (; R24_Counter < nWidth; R24_Counter++, R8_Counter = R8_Counter + 4)
                    {//nTargetStride 和 nTargetGrayStride为图像一行字节数 
                        R = p8Target[nHeight_temp * nTargetStride + R8_Counter + 2];
                        G = p8Target[nHeight_temp * nTargetStride + R8_Counter + 1];
                        B = p8Target[nHeight_temp * nTargetStride + R8_Counter];
                        p8TargetGray[nHeight_temp * nTargetGrayStride + R24_Counter] = (byte)(0.299f * R + 0.587f * G + 0.114f * B);
                    }
                }
            }
            bmp.UnlockBits(targetData);
            bmpGray.UnlockBits(targetDataGray);

            return bmpGray;
        }
        public static Bitmap get_256image(Bitmap bmp, bool horizontal_flip)
        {
            if(bmp == null)
            {
                return null;
            }
            if (bmp.Width == 280 && bmp.Height == 352)
            {
                // A 280x352 image becomes 215x270, and the 200x240 crop at (10,10) then ends at
                // (210,250), inside it.
                bmp = ImageResize.ResizeBitmap(bmp, 215, 270);                   //先得到rezie后图像  
                bmp = ImageResize.rezie_256(bmp, 10, 10, 200, 240);
                //缩放裁剪图片
                bmp = ImageResize.CreateLargeIconForImage(bmp);
                // Mirroring happens after placement, so the white left and right margins swap
                // sides.
                if (horizontal_flip)
                {
                    bmp.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
                bmp = ImageResize.ColorToGrayscale(bmp);
                return bmp;
            }
            else if (bmp.Width == 272 && bmp.Height == 400)
            {
                // A 272x400 image becomes 200x295, and the crop keeps rows 30 to 269 at full
                // width.
                bmp = ImageResize.ResizeBitmap(bmp, 200, 295);                   //先得到rezie后图像  
                bmp = ImageResize.rezie_256(bmp, 0, 30, 200, 240);
                //缩放裁剪图片
                bmp = ImageResize.CreateLargeIconForImage(bmp);
                if (horizontal_flip)
                {
                    bmp.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
                bmp = ImageResize.ColorToGrayscale(bmp);

                return bmp;
            }
            else if(bmp.Width == 352 && bmp.Height == 544)
            {
                // Here a 272x420 crop at (40,45) is taken from the full-size image before it is
                // scaled to 200x308; rows 30 to 269 are then kept, as in the other branches.
                bmp = ImageResize.rezie_256(bmp, 40, 45, 272, 420);
                bmp = ImageResize.ResizeBitmap(bmp, 200, 308);                   //先得到rezie后图像  
                bmp = ImageResize.rezie_256(bmp, 0, 30, 200, 240);
                //缩放裁剪图片
                bmp = ImageResize.CreateLargeIconForImage(bmp);
                if (horizontal_flip)
                {
                    bmp.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
                bmp = ImageResize.ColorToGrayscale(bmp);

                return bmp;
            }
            else
            {
                bmp = null;
                return bmp;
            }

        }

    }


}
