namespace FenraFen
{
    public enum Direction
    {
        NoMovement,
        Up,
        Down,
        Left,
        Right,
        UpLeft,
        UpRight,
        DownLeft,
        DownRight
    }
}
