/*
 * Sets how permit template options are drawn. Values 1 to 4 are mark styles, and 101 to 104 add a
 * radio button to the same four styles in the same order.
 */
namespace Fox.ORM
{
    public enum PermitTemplateStyle
    {
       //0-100 basic

        None = 0,

        //1-10
        CheckMarks = 1,
        CheckMarksInBoxes=2,
        CheckMarkAndCrosses=3,
        CheckMarkAndCrossesInBoxes=4,
        

        //101-200  Basic plus on RadioButtons
        CheckMarksAndRadioButton = 101,
        CheckMarksInBoxesAndRadioButton = 102,

        CheckMarkCrossesAndRadioButton = 103,
            CheckMarkCrossesInBoxesAndRadioButton = 104
    }
}
