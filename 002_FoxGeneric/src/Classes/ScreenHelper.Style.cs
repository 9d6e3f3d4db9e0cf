using Fox.ORM;

namespace FoxGeneric.Classes
{
    public partial class ScreenHelper
    {
        /// <summary>
        /// Chooses the pictures a permit's ticked and unticked boxes and radio buttons are shown
        /// with, from the permit version's template style: plain check marks, check marks in boxes,
        /// or check marks and crosses (in boxes or not); styles from 101 up draw radio buttons as
        /// radio buttons. The pictures are the web site's.
        /// </summary>
        private string PopulateStyle(string PermitTemplate, int TemplateStyle)
        {
            int checkStyle = TemplateStyle > 100 ? TemplateStyle - 100 : TemplateStyle;
            bool boxes = checkStyle == (int)PermitTemplateStyle.CheckMarksInBoxes || checkStyle == (int)PermitTemplateStyle.CheckMarkAndCrossesInBoxes;
            bool crosses = checkStyle == (int)PermitTemplateStyle.CheckMarkAndCrosses || checkStyle == (int)PermitTemplateStyle.CheckMarkAndCrossesInBoxes;

            CheckboxSelectedSRC = Picture(boxes ? "checkmark-box.png" : "checkmark.png");
            CheckboxUnselectedSRC = Picture(crosses ? (boxes ? "cross-box.png" : "cross.png") : (boxes ? "box.png" : "blank.png"));
            RadioSelectedSRC = TemplateStyle > 100 ? Picture("radio-selected.png") : CheckboxSelectedSRC;
            RadioUnselectedSRC = TemplateStyle > 100 ? Picture("radio-unselected.png") : CheckboxUnselectedSRC;
            return PermitTemplate;
        }

        private string Picture(string Name)
        {
            return FenraFen.UrlHelper.UrlCombine(_webServerURL, "Images/Permit/" + Name);
        }
    }
}
