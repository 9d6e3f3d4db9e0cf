/*
 * Note kinds 1 to 5, with System set apart at 9.
 */
namespace Fox.ORM
{
    public enum NoteTypes { Note = 1, PopUpAlert = 2, VisitorMessage = 3, HostMessage = 4, NoticeBoard = 5, System = 9 }

}
