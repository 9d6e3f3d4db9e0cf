/*
 * Builds QR code images with the MessagingToolkit encoder and writes batches of them into a zip
 * package. GetQRCodeImage encodes a string and pads the result with a white margin.
 * SaveQRImagesToFolder encodes each dictionary entry and writes it to a file in a fresh temporary
 * folder. It adds that file to the package through AddFileToZip and CopyStream, and deletes the
 * folder at the end. Failures are written to the console and make the result false without
 * stopping the batch.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using MessagingToolkit.QRCode.Codec;
using System.IO.Packaging;

namespace FenraFen
{
    public static class QRCodeHelper
    {
        /// <summary>
        /// Upper bound on the copy buffer, in bytes.
        /// </summary>
        const long BUFFER_SIZE = 4096;

        public static Image GetQRCodeImage(String Value, Color ForegroundColor, Color BackgroundColor, int CodeScale = 1, int CodeVersion = 2, QRCodeEncoder.ENCODE_MODE EncodeMode = QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC, QRCodeEncoder.ERROR_CORRECTION CodeErrorCorrection = QRCodeEncoder.ERROR_CORRECTION.M)
        {
            QRCodeEncoder Encoder = new QRCodeEncoder();
            Encoder.QRCodeScale = CodeScale;
            Encoder.QRCodeVersion = CodeVersion;
            Encoder.QRCodeEncodeMode = EncodeMode;
            Encoder.QRCodeErrorCorrect = CodeErrorCorrection;
            Encoder.QRCodeForegroundColor = ForegroundColor;
            Encoder.QRCodeBackgroundColor = BackgroundColor;

            Image QRImage = Encoder.Encode(Value);



            //Make the image with a border on all sides.
            Bitmap Btmp = new Bitmap((QRImage.Width + 8), (QRImage.Height + 8));


            // The margin is 4 pixels on each side, hence the 8 added to each dimension, and it is
            // white whatever BackgroundColor was passed.
            using (System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(Btmp))
            {
                gr.Clear(System.Drawing.Color.White);
                gr.DrawImage(QRImage, new System.Drawing.Rectangle(4, 4, QRImage.Width, QRImage.Height));
            }

            return Btmp;
        }
        public static Image GetQRCodeImage(this String Value, int CodeScale = 1, int CodeVersion = 2, QRCodeEncoder.ENCODE_MODE EncodeMode = QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC, QRCodeEncoder.ERROR_CORRECTION CodeErrorCorrection = QRCodeEncoder.ERROR_CORRECTION.M)
        {
            // Black on white, with the same encoder defaults.
            return GetQRCodeImage(Value, Color.Black, Color.White, CodeScale, CodeVersion, EncodeMode, CodeErrorCorrection);
        }

        public static bool SaveQRImagesToFolder(Dictionary<String, String> itemList, String zipFilePath, int QRScale, String Prefix = "")
        {
            bool bRV = true;

            //delete individual images afterwards
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);

            foreach (KeyValuePair<String, String> item in itemList)
            {
                Image QRImage = null;
                try
                {
                    // Only the value is upper-cased, not Prefix; the QR alphanumeric mode covers
                    // digits, upper-case letters and a few symbols. Version 2 and error correction
                    // level M are fixed here.
                    QRImage = GetQRCodeImage(Prefix + item.Value.ToUpper(), QRScale, 2, QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC, QRCodeEncoder.ERROR_CORRECTION.M);
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(String.Format("Encode SaveQRImagesToFolder Exception: {0}", ex.Message));
                    bRV = false;
                }

                if (QRImage != null)
                {
                    using (QRImage)
                    {
                        // Spaces are removed from the key to form the file name. Keys that differ
                        // only in spaces therefore map to the same file and package part, and the
                        // later one replaces the earlier.
                        string filename = (item.Key + ".jpg").Replace(" ", "");
                        string pth = Path.Combine(folder, filename);

                        if (File.Exists(pth))
                        {
                            //delete file
                            try
                            {
                                File.Delete(pth);
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine(String.Format("Delete SaveQRImagesToFolder Exception: {0}", ex.Message));
                            }
                        }


                        try
                        {
                            // Saved as BMP data and then copied into the package; a failure here
                            // makes the batch result false, but the loop continues.
                            QRImage.Save(pth, System.Drawing.Imaging.ImageFormat.Bmp);
                            AddFileToZip(zipFilePath, pth);
                        }
                        catch (Exception ex)
                        {
                            System.Console.WriteLine(String.Format("Save SaveQRImagesToFolder Exception: {0}", ex.Message));
                            bRV = false;
                        }
                    }

                }
            }

            //delte local folder
            try
            {
                // The recursive delete removes every temporary image, including those whose zip
                // step failed.
                Directory.Delete(folder, true);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(String.Format("Delete Temp Folder SaveQRImagesToFolder Exception: {0}", ex.Message));
                bRV = false;
            }


            return bRV;
        }

        public static bool SaveQRImagesToFolder(Dictionary<String, String> itemList, String Description, String saveFldr, int QRScale, String Prefix = "")
        {
            // Convenience overload: the package is Description plus ".zip" inside saveFldr.
            string zipFilePath = Path.Combine(saveFldr, Description + ".zip");

            return SaveQRImagesToFolder(itemList, zipFilePath, QRScale, Prefix);
        }


        private static void AddFileToZip(string zipFilename, string fileToAdd)
        {
            // OpenOrCreate reopens the package for every file, so entries accumulate across calls
            // and an existing zip at the path keeps its earlier parts. As an Open Packaging
            // Conventions package it also gets a [Content_Types].xml entry.
            using (Package zip = System.IO.Packaging.Package.Open(zipFilename, FileMode.OpenOrCreate))
            {
                String destFilename = ".\\" + Path.GetFileName(fileToAdd);
                // The part URI is built from the file name alone, and an existing part with that
                // URI is deleted first.
                Uri uri = PackUriHelper.CreatePartUri(new Uri(destFilename, UriKind.Relative));
                if (zip.PartExists(uri))
                {
                    zip.DeletePart(uri);
                }
                PackagePart part = zip.CreatePart(uri, "", CompressionOption.Normal);
                using (FileStream fileStream = new FileStream(fileToAdd, FileMode.Open, FileAccess.Read))
                {
                    using (Stream dest = part.GetStream())
                    {
                        CopyStream(fileStream, dest);
                    }
                }
            }
        }

        private static void CopyStream(FileStream inputStream, Stream outputStream)
        {
            // The buffer is the smaller of the file length and BUFFER_SIZE. An empty file gives a
            // zero-length buffer, so Read returns 0 at once and nothing is written.
            long bufferSize = inputStream.Length < BUFFER_SIZE ? inputStream.Length : BUFFER_SIZE;
            byte[] buffer = new byte[bufferSize];
            int bytesRead = 0;
            long bytesWritten = 0;
            while ((bytesRead = inputStream.Read(buffer, 0, buffer.Length)) != 0)
            {
                outputStream.Write(buffer, 0, bytesRead);
                bytesWritten += bytesRead;
            }
        }


    }
}
