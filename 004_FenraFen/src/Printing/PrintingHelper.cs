/*
 * Prepares WPF canvases and flow documents for printing and sends them to a named print queue.
 * TransformForPrinting puts a ScaleTransform on a canvas, and the Canvas Print overload later
 * reads that ScaleTransform back to size its page, so the transform must be applied first.
 * GenerateBadgeForPrinting and ConvertBadgeToString copy a canvas through a XAML string, which
 * gives a separate instance that can be placed on a page. Every printing path finds its queue
 * through GetPrintQueues and reports the outcome as a PrintResult.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Printing;
using System.Windows.Xps;
using System.IO;
using System.Windows.Markup;
using System.Xml;
using System.Windows.Threading;

namespace FenraFen.Printing
{
    /// <summary>
    /// Holds the width and height factors read by the Ratio overload of TransformForPrinting.
    /// </summary>
    public struct SizeTransformRatio
    {
        public double Width;
        public double Height;

        public SizeTransformRatio(double Width, double Height)
        {
            // Negative inputs are clamped to 0, and so is NaN, because NaN >= 0 is false. For
            // example, (-2, 1.5) stores Width 0 and Height 1.5.
            this.Width = Width >= 0 ? Width : 0;
            this.Height = Height >= 0 ? Height : 0;
        }
    }

    public class PrintingHelper
    {
        #region Methods

        /// <summary>
        /// Prints a UI Element to a printer with the specified document name
        /// </summary>
        /// <param name="ElementToPrint">The UI element to print</param>
        /// <param name="PrinterName">Specified printer to print to</param>
        /// <param name="DocumentName">Name that will be attributed to the print job</param>
        /// <param name="Message">An output parameter that will contain any messages from the function</param>
        /// <returns>A PrintResult (Success/Error/PrinterNotFound)</returns>
        public static PrintResult Print(UIElement ElementToPrint, string PrinterName, string DocumentName, out string Message)
        {

            FixedDocument document = new FixedDocument();

            PageContent page1 = new PageContent();
            FixedPage fixedPage1 = new FixedPage();

            try
            {
                // If the name helper throws, the document takes a fixed fallback name and printing
                // still goes ahead.
                document.Name = StringHelper.RemoveInvalidFileChars(DocumentName);
            }
            catch
            {
                document.Name = "NewDocument";
            }

            // ElementToPrint must be a Canvas whose RenderTransform is a ScaleTransform, as
            // TransformForPrinting(Canvas) leaves it. Otherwise a cast yields null and a
            // NullReferenceException leaves the method, because these lines sit outside any try.
            // Example: a Canvas with Width 856 and ScaleX 0.377952 gives about 323.5.
            double ScaledHeight = (ElementToPrint as Canvas).Width * ((ElementToPrint as Canvas).RenderTransform as ScaleTransform).ScaleX;
            double ScaledWidth = (ElementToPrint as Canvas).Height * ((ElementToPrint as Canvas).RenderTransform as ScaleTransform).ScaleY;

            // The page and the fixed page get the same size, with negative products clamped to 0.
            // The first scaled value becomes the width and the second the height.
            page1.Width = ScaledHeight >= 0 ? ScaledHeight : 0;
            page1.Height = ScaledWidth >= 0 ? ScaledWidth : 0;
            fixedPage1.Width = ScaledHeight >= 0 ? ScaledHeight : 0;
            fixedPage1.Height = ScaledWidth >= 0 ? ScaledWidth : 0;

            // Adding the element makes the fixed page its parent, so the element must not already
            // belong to another panel. A copy from GenerateBadgeForPrinting has no parent.
            fixedPage1.Children.Add(ElementToPrint);
            (page1 as IAddChild).AddChild(fixedPage1);
            document.Pages.Add(page1);

            PrintQueueCollection PrintQueues = GetPrintQueues();

            // Non-shared queues match on FullName and shared queues match on ShareName, and the
            // first match wins. An empty collection falls through to PrinterNotFound.
            foreach (PrintQueue p in PrintQueues)
            {
                if ((!p.IsShared && p.FullName.Equals(PrinterName))
                    || (p.IsShared && p.ShareName.Equals(PrinterName)))
                    {
                        try
                        {
                            XpsDocumentWriter writer = PrintQueue.CreateXpsDocumentWriter(p);
                            // WriteAsync starts the job and returns without waiting, so Success
                            // here means only that the write was started on this queue.
                            writer.WriteAsync(document);
                            Message = PrintResult.Success.ToString();
                            return PrintResult.Success;
                        }
                        catch (PrintJobException ex)
                        {
                            // All three handlers act the same way: the exception text goes into
                            // Message and Error is returned.
                            Message = ex.Message.ToString();
                            return PrintResult.Error;
                        }
                        catch (PrintSystemException ex)
                        {
                            Message = ex.Message.ToString();
                            return PrintResult.Error;
                        }
                        catch (Exception ex)
                        {
                            Message = ex.Message.ToString();
                            return PrintResult.Error;
                        }
                    }
            }

            Message = "The printer was not found";

            return PrintResult.PrinterNotFound;
        }

        /// <summary>
        /// Prints a flow document to a printer with the specified document name
        /// </summary>
        /// <param name="document">The flow document to print</param>
        /// <param name="PrinterName">Specified printer to print to</param>
        /// <param name="DocumentName">Name that will be attributed to the print job</param>
        /// <param name="Message">An output parameter that will contain any messages from the function</param>
        /// <returns>A PrintResult (Success/Error/PrinterNotFound)</returns>
        public static PrintResult Print(FlowDocument document, string PrinterName, string DocumentName, out string Message)
        {
            // The caller's document is copied through XAML in memory, so the page size and column
            // width set below change only the copy.
            using (var stream = new MemoryStream())
            {
                TextRange source = new TextRange(document.ContentStart, document.ContentEnd);
                source.Save(stream, DataFormats.Xaml);
                // Rewinding is needed because Save leaves the position at the end. Without it,
                // Load would read nothing.
                stream.Position = 0;

                FlowDocument newDocument = new FlowDocument();
                TextRange newDocumentRange = new TextRange(newDocument.ContentStart, newDocument.ContentEnd);
                newDocumentRange.Load(stream, DataFormats.Xaml);

                PrintQueueCollection PrintQueues = GetPrintQueues();

                foreach (PrintQueue p in PrintQueues)
                {
                    if ((!p.IsShared && p.FullName.Equals(PrinterName))
                            || (p.IsShared && p.ShareName.Equals(PrinterName)))
                        {
                            try
                            {
                                XpsDocumentWriter writer = PrintQueue.CreateXpsDocumentWriter(p);
                                if (writer != null)
                                {
                                    System.Windows.Documents.DocumentPaginator paginator = ((System.Windows.Documents.IDocumentPaginatorSource)newDocument).DocumentPaginator;
                                    // This is A4 in device-independent pixels: 210 x 3.77952 ≈
                                    // 793.7 and 297 x 3.77952 ≈ 1122.5, using the per-millimetre
                                    // factor noted in TransformForPrinting.
                                    paginator.PageSize = new System.Windows.Size(210 * 3.77952, 297 * 3.77952);
                                    // An infinite column width keeps the text in one column
                                    // spanning the page, rather than splitting it into several
                                    // narrower columns.
                                    newDocument.ColumnWidth = double.PositiveInfinity;
                                    // Unlike the Canvas overload, Write is synchronous, so
                                    // pagination and spooling finish before Success is returned.
                                    writer.Write(paginator);
                                }

                                Message = PrintResult.Success.ToString();
                                return PrintResult.Success;
                            }
                            catch (PrintJobException ex)
                            {
                                Message = ex.Message.ToString();
                                return PrintResult.Error;
                            }
                            catch (PrintSystemException ex)
                            {
                                Message = ex.Message.ToString();
                                return PrintResult.Error;
                            }
                            catch (Exception ex)
                            {
                                Message = ex.Message.ToString();
                                return PrintResult.Error;
                            }
                        }
                }
            }

            Message = "The printer was not found";
            return PrintResult.PrinterNotFound;
        }

        /// <summary>
        /// Generates the prestine badge for printing
        /// </summary>
        /// <param name="c">The Canvas object</param>
        /// <returns>A Canvas object</returns>
        public static Canvas GenerateBadgeForPrinting(Canvas c)
        {
            // Round-trips the canvas through its XAML text. The result is a new, parentless Canvas
            // built from the same markup, which can be added to a FixedPage while the original
            // stays where it is.
            StringReader sr = new StringReader(ConvertBadgeToString(c));
            XmlReader xr = XmlReader.Create(sr);
            Canvas element = (Canvas)XamlReader.Load(xr);

            return element;
        }

        public static Canvas GenerateBadgeForPrinting(String s)
        {
            // The string must hold XAML whose root is a Canvas, such as ConvertBadgeToString
            // output. Any other root makes the cast throw InvalidCastException.
            StringReader sr = new StringReader(s);
            XmlReader xr = XmlReader.Create(sr);
            Canvas element = (Canvas)XamlReader.Load(xr);

            return element;
        }

        public static string ConvertBadgeToString(UIElement u)
        {
            StringBuilder stringBuilder = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // Omitting the XML declaration leaves only the root element, so the text can go
            // straight back through XmlReader and XamlReader.Load.
            settings.OmitXmlDeclaration = true;

            XamlDesignerSerializationManager sm = new XamlDesignerSerializationManager(XmlWriter.Create(stringBuilder, settings));
            // Expression mode writes bindings and other expressions as markup instead of their
            // current values, so the copy keeps them.
            sm.XamlWriterMode = XamlWriterMode.Expression;

            XamlWriter.Save(u, sm);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Prints a UI Element to a printer with the specified document name
        /// </summary>
        /// <param name="ElementToPrint"></param>
        /// <param name="PrinterName"></param>
        /// <param name="DocumentName"></param>
        /// <returns>A PrintResult (Success/Error/PrinterNotFound)</returns>
        public static PrintResult Print(UIElement ElementToPrint, string PrinterName, string DocumentName)
        {
            string Msg = string.Empty;

            // The message is discarded, and only the PrintResult reaches the caller.
            return Print(ElementToPrint, PrinterName, DocumentName, out Msg);
        }

        /// <summary>
        /// Prints a badge object to a specified printer using native methods. This method does not work for FlowDocuments.
        /// </summary>
        /// <param name="c">The Canvas element</param>
        /// <param name="PrinterName">The printer to print to</param>
        /// <param name="JobName">The name of the print job to be sent</param>
        public static void PrintPass(Canvas c, string PrinterName, string JobName)
        {
            //Transform the badge for printing
            Canvas bc = TransformForPrinting(c);

            //Create a new print dialog
            System.Windows.Controls.PrintDialog pDialog = new System.Windows.Controls.PrintDialog();
            // This match uses FullName only, so a name that equals only a ShareName finds nothing.
            // When nothing matches, the method returns without printing or reporting anything.
            PrintQueue printer = PrintingHelper.GetPrintQueues().Where(p => p.FullName == PrinterName).FirstOrDefault();

            if (printer != null)
            {
                pDialog.PrintQueue = printer;

                // TransformForPrinting changes and returns the same instance, so the caller's
                // canvas is what gets printed, and it keeps the new RenderTransform afterwards.
                pDialog.PrintVisual(bc, JobName);
            }
        }

        /// <summary>
        /// Transforms a UI element for printing
        /// </summary>
        /// <param name="Element">A Canvas object</param>
        /// <returns></returns>
        public static Canvas TransformForPrinting(Canvas Element)
        {
            double MillimeterToWindsPixel = 3.77952;  // 1 pixel each 0.26458333 millimeter

            // The ratio reduces to 3.77952 / 10 = 0.377952 whatever the width, treating one canvas
            // unit as a tenth of a millimetre. Width 856 means 85.6 mm, about 323.5 pixels, so the
            // ratio is 0.377952. A Width of 0 or an unset NaN Width gives a NaN ratio.
            double ActualWidthInWindowsPixel = ((double)((System.Windows.Controls.Canvas)Element).Width / 10) * MillimeterToWindsPixel;
            double WidthRatio = ActualWidthInWindowsPixel / Element.Width;

            double ActualHeightInWindowsPixel = ((double)((System.Windows.Controls.Canvas)Element).Height / 10) * MillimeterToWindsPixel;
            double HeightRatio = ActualHeightInWindowsPixel / Element.Height;

            ((System.Windows.Controls.Canvas)(Element)).RenderTransform = new ScaleTransform(WidthRatio, HeightRatio);

            // The same instance is returned with its RenderTransform replaced, so any earlier
            // transform is lost.
            return Element;
        }

        /// <summary>
        /// Transforms a UI Element for printing
        /// </summary>
        /// <param name="Element">The UI Element to transform</param>
        /// <returns>A transformed UI Element</returns>
        public static UIElement TransformForPrinting(UIElement Element)
        {
            double MillimeterToWindsPixel = 3.77952;  // 1 pixel each 0.26458333 millimeter

            // RenderSize is zero until the element has been measured and arranged, and then 0/0
            // gives NaN ratios. Otherwise each ratio is again 0.377952.
            double ActualWidthInWindowsPixel = ((double)Element.RenderSize.Width / 10) * MillimeterToWindsPixel;
            double WidthRatio = ActualWidthInWindowsPixel / Element.RenderSize.Width;

            double ActualHeightInWindowsPixel = ((double)Element.RenderSize.Height / 10) * MillimeterToWindsPixel;
            double HeightRatio = ActualHeightInWindowsPixel / Element.RenderSize.Height;

            Element.RenderTransform = new ScaleTransform(WidthRatio, HeightRatio);

            return Element;
        }

        /// <summary>
        /// Transforms a UI Element for printing
        /// </summary>
        /// <param name="Element">The UI Element to transform</param>
        /// <param name="TargetSize">The target size (not applied)</param>
        /// <returns>A transformed UI Element</returns>
        public static UIElement TransformForPrinting(UIElement Element, System.Windows.Size TargetSize)
        {
            double MillimeterToWindsPixel = 3.77952;  // 1 pixel each 0.26458333 millimeter

            // Without the division by 10 each ratio is 3.77952, treating one unit as a millimetre.
            // TargetSize is never read, so the scale does not depend on it.
            double ActualWidthInWindowsPixel = ((double)Element.RenderSize.Width * MillimeterToWindsPixel);
            double WidthRatio = ActualWidthInWindowsPixel / Element.RenderSize.Width;

            double ActualHeightInWindowsPixel = ((double)Element.RenderSize.Height * MillimeterToWindsPixel);
            double HeightRatio = ActualHeightInWindowsPixel / Element.RenderSize.Height;

            Element.RenderTransform = new ScaleTransform(WidthRatio, HeightRatio);

            return Element;
        }

        /// <summary>
        /// Transforms a UI Element for printing, passing a size derived from the ratio
        /// </summary>
        /// <param name="Element">The UI Element to transform</param>
        /// <param name="Ratio">The SizeTransformRatio used for the transform</param>
        /// <returns>A transformed UI Element</returns>
        public static UIElement TransformForPrinting(UIElement Element, SizeTransformRatio Ratio)
        {
            // A RenderSize of 200 x 100 with Ratio (0.5, 2) gives 100 x 200. That size goes to the
            // overload above, which does not read it, so the element is scaled by 3.77952 on both
            // axes whatever Ratio holds.
            return TransformForPrinting(Element,
                new System.Windows.Size(Element.RenderSize.Width * Ratio.Width, Element.RenderSize.Height * Ratio.Height));
        }
        #endregion

        /// <summary>
        /// Gets the printer queues from the local print server. If the queues cannot be retrieved, returns an empty PrintQueueCollection
        /// </summary>
        /// <returns>A PrintQueueCollection</returns>
        public static System.Printing.PrintQueueCollection GetPrintQueues()
        {
            try
            {
                // A PrintServer built without arguments refers to the local print server.
                PrintServer defaultPrintServer = new PrintServer();

                // Local queues are listed together with connections to queues shared from other
                // machines.
                System.Printing.PrintQueueCollection pTypes = defaultPrintServer.GetPrintQueues(new EnumeratedPrintQueueTypes[] {
                                EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections
                                });

                return pTypes;
            }
            catch
            {
                // Any failure yields an empty collection, so the Print methods find no match and
                // return PrinterNotFound instead of throwing.
                return new System.Printing.PrintQueueCollection();
            }
        }
    }



}
