/*
 * Lists the kinds of field a screen can hold. Values don't follow declaration order: Heading is
 * 51, and no member takes 8 or 15 to 20.
 */
namespace Fox.ORM
{
    public enum ScreenContentFieldType
    {
        Heading = 51,
        Text = 1,
        Date = 2,
        RadioButton = 3,
        Checkbox = 4,
        Dropdown = 5,
        Button = 6,       
        Signature = 7,

        HTML = 9,
        Website = 10,
        WebsiteWithToolbar = 11,
        Image=12,
        Video=13,
        DocumentUpload=14,
        RadioCheckList=21,
        TickCheckList=22

    }
}
