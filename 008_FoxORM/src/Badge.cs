using System.Windows.Controls;
using System.Windows.Markup;

namespace Fox.ORM
{
    public partial class Badge
    {
        /// <summary>
        /// A new canvas read from the badge's XAML layout, for a pass to be drawn on.
        /// </summary>
        public Canvas AsCanvas
        {
            get { return (Canvas)XamlReader.Parse(Layout); }
        }
    }
}
