/*
 * Extension helpers that read and place WPF elements on a Canvas by their centre point instead of
 * their Left or Top edge. Sizes come from RenderSize times the scale held in the element's
 * RenderTransform. Centres come from whichever Canvas offset is set, so the centre getters depend
 * on the size getters and the IsSetFrom checks. EvenlySpaceElementsVertically builds on both: it
 * keeps the topmost and bottommost elements fixed and rewrites Top for the ones between.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FenraFen
{
    public static class ElementPositionHelper
    {
        /// <summary>
        /// The scale comes from the first child of a TransformGroup, which must be a ScaleTransform
        /// or the cast throws, or from M22 of a MatrixTransform. Math.Abs keeps a flipped element
        /// positive, so a height of 50 with ScaleY -2 gives 100. Any other transform type yields 0.
        /// </summary>
        public static double GetTransformedHeight(this UIElement Element)
        {
            if (Element.RenderTransform as TransformGroup != null)
            {
                TransformGroup transform = (TransformGroup)Element.RenderTransform;
                double scaleY = ((ScaleTransform)transform.Children[0]).ScaleY;
                return Math.Abs(Element.RenderSize.Height * scaleY);
            }
            else if (Element.RenderTransform as MatrixTransform != null)
            {
                return Math.Abs(Element.RenderSize.Height * Element.RenderTransform.Value.M22);
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Mirror of GetTransformedHeight for the horizontal axis, using ScaleX or M11.
        /// </summary>
        public static double GetTransformedWidth(this UIElement Element)
        {
            if (Element.RenderTransform as TransformGroup != null)
            {
                TransformGroup transform = (TransformGroup)Element.RenderTransform;
                double scaleX = ((ScaleTransform)transform.Children[0]).ScaleX;
                return Math.Abs(Element.RenderSize.Width * scaleX);
            }
            else if (Element.RenderTransform as MatrixTransform != null)
            {
                return Math.Abs(Element.RenderSize.Width * Element.RenderTransform.Value.M11);
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Centre measured from the top of the canvas, from the Top offset or, when Top is unset,
        /// from the Bottom offset and the height of the canvas the element sits in; NaN when
        /// neither is set.
        /// </summary>
        public static double GetVerticalCenterInCanvas(this UIElement Element)
        {
            if (Element.IsSetFromTop())
            {
                return Canvas.GetTop(Element) + Element.GetTransformedHeight() / 2;
            }
            else if (Element.IsSetFromBottom())
            {
                // With only Bottom set, the centre is counted from the parent's ActualHeight, so
                // the visual parent must be a FrameworkElement. A parent 600 high, Bottom 100 and
                // height 40 give 600 - 100 - 20 = 480. Top wins when both are set.
                return ((FrameworkElement)VisualTreeHelper.GetParent(Element)).ActualHeight - Canvas.GetBottom(Element) - Element.GetTransformedHeight() / 2;
            }
            else
            {
                return Double.NaN;
            }
        }

        /// <summary>
        /// Left takes precedence over Right, and NaN is returned when neither is set.
        /// </summary>
        public static double GetHorizontalCenterInCanvas(this UIElement Element)
        {
            if (Element.IsSetFromLeft())
            {
                return Canvas.GetLeft(Element) + Element.GetTransformedWidth() / 2;
            }
            else if (Element.IsSetFromRight())
            {
                return Canvas.GetRight(Element) + Element.GetTransformedWidth() / 2;
            }
            else
            {
                return Double.NaN;
            }
        }

        public static void SetVerticalCenterInCanvas(this UIElement Element, Double Length)
        {
            // Writes only Top and leaves any Bottom offset in place; because the getter checks Top
            // first, a later GetVerticalCenterInCanvas reads back the value set here.
            Canvas.SetTop(Element, (Length - Element.GetTransformedHeight() / 2));
        }

        public static Boolean IsSetFromLeft(this UIElement Element)
        {
            return !Double.IsNaN(Canvas.GetLeft(Element));
        }

        public static Boolean IsSetFromRight(this UIElement Element)
        {
            return !Double.IsNaN(Canvas.GetRight(Element));
        }

        public static Boolean IsSetFromTop(this UIElement Element)
        {
            return !Double.IsNaN(Canvas.GetTop(Element));
        }

        public static Boolean IsSetFromBottom(this UIElement Element)
        {
            return !Double.IsNaN(Canvas.GetBottom(Element));
        }

        public static void EvenlySpaceElementsVertically(List<UIElement> Elements)
        {
            // Returns early only when the list is non-empty and no element has a usable vertical
            // centre.
            if (Elements.Count > 0 && Elements.All(e => Double.IsNaN(e.GetVerticalCenterInCanvas())))
            {
                return;
            }
            // Elements with neither Top nor Bottom set are left out and untouched; the rest are
            // ordered by centre, nearest the top of the canvas first.
            List<UIElement> SortedElements = Elements.Where(e => !Double.IsNaN(e.GetVerticalCenterInCanvas())).OrderBy(e => e.GetVerticalCenterInCanvas()).ToList();
            UIElement First = SortedElements.First();
            UIElement Last = SortedElements.Last();
            SortedElements.Remove(First);
            SortedElements.Remove(Last);
            // The first and last elements keep their positions, and the gap between their centres
            // is split into Count equal steps, where Count is the number of middle elements plus
            // one.
            Double Dif = Last.GetVerticalCenterInCanvas() - First.GetVerticalCenterInCanvas();
            Int32 Count = SortedElements.Count + 1;
            Double StartAt = First.GetVerticalCenterInCanvas();
            foreach (UIElement Element in SortedElements)
            {
                Int32 i = SortedElements.IndexOf(Element) + 1;
                // For centres at 100 and 400 with two elements between them, Dif is 300 and Count
                // is 3, so the middle elements get centres 200 and 300 (i = 1 and 2).
                Element.SetVerticalCenterInCanvas(Dif / Count * i + StartAt);
            }
        }
    }
}
