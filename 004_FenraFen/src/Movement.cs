/*
 * Describes the move between two points in screen coordinates, where Y grows downward, so a larger
 * Y means Down. XDirection and YDirection each compare the points on one axis, and XYDirection
 * combines them into one of eight directions or NoMovement. The distance and angle properties
 * branch on those directions. Every property is computed from the public fields on each read, so
 * changing a field changes every result.
 */
using System;
using System.Windows;

namespace FenraFen
{
    public class Movement
    {
        /// <summary>
        /// Start point; _point2 is the end point. Both are public and can be changed after
        /// construction.
        /// </summary>
        public Point _point1;
        public Point _point2;

        public Movement(Point Point1, Point Point2)
        {
            _point1 = Point1;
            _point2 = Point2;
        }

        public Direction XYDirection
        {
            get
            {
                // X decides the left or right group first, and Y then picks up, down or the plain
                // horizontal direction.
                if (XDirection == Direction.Left)
                {
                    if (YDirection == Direction.Down)
                    {
                        return Direction.DownLeft;
                    }
                    else if (YDirection == Direction.Up)
                    {
                        return Direction.UpLeft;
                    }
                    else
                    {
                        return Direction.Left;
                    }
                }
                else if (XDirection == Direction.Right)
                {
                    if (YDirection == Direction.Down)
                    {
                        return Direction.DownRight;
                    }
                    else if (YDirection == Direction.Up)
                    {
                        return Direction.UpRight;
                    }
                    else
                    {
                        return Direction.Right;
                    }
                }
                else if (YDirection == Direction.Up)
                {
                    return Direction.Up;
                }
                else if (YDirection == Direction.Down)
                {
                    return Direction.Down;
                }
                else
                {
                    return Direction.NoMovement;
                }
            }
        }

        public Direction XDirection
        {
            get
            {
                // Equal X values count as no horizontal movement, even when Y differs.
                if (_point2.X > _point1.X)
                {
                    return Direction.Right;
                }
                else if (_point2.X < _point1.X)
                {
                    return Direction.Left;
                }
                else
                {
                    return Direction.NoMovement;
                }
            }
        }
        public Direction YDirection
        {
            get
            {
                if (_point2.Y > _point1.Y)
                {
                    return Direction.Down;
                }
                else if (_point2.Y < _point1.Y)
                {
                    return Direction.Up;
                }
                else
                {
                    return Direction.NoMovement;
                }
            }
        }
        /// <summary>
        /// Already non-negative because the sign is flipped when moving left, so moving from X 10
        /// to X 4 gives 6. YDistance does the same for Up.
        /// </summary>
        public Double XDistance
        {
            get
            {
                if (XDirection == Direction.Right)
                {
                    return (_point2.X - _point1.X);
                }
                else if (XDirection == Direction.Left)
                {
                    return -(_point2.X - _point1.X);
                }
                else
                {
                    return 0;
                }
            }
        }
        public Double YDistance
        {
            get
            {
                if (YDirection == Direction.Down)
                {
                    return (_point2.Y - _point1.Y);
                }
                else if (YDirection == Direction.Up)
                {
                    return -(_point2.Y - _point1.Y);
                }
                else
                {
                    return 0;
                }
            }
        }
        public Double XDistanceAbs
        {
            get
            {
                return Math.Abs(XDistance);
            }
        }
        public Double YDistanceAbs
        {
            get
            {
                return Math.Abs(YDistance);
            }
        }
        /// <summary>
        /// Clockwise bearing in degrees with Up as 0, Right 90, Down 180 and Left 270; it also
        /// returns 0 when the points are equal.
        /// </summary>
        public Double AngleFromPoint1ToPoint2
        {
            get
            {
                // Converts the radians from Math.Atan into degrees.
                Double Rad2Deg = 180.0 / Math.PI;
                Double DegAngle = Double.NaN;

                if ((XYDirection == Direction.NoMovement) || (XYDirection == Direction.Up))
                {
                    return 0;
                }
                else if (XYDirection == Direction.Right)
                {
                    return 90;
                }
                else if (XYDirection == Direction.Down)
                {
                    return 180;
                }
                else if (XYDirection == Direction.Left)
                {
                    return 270;
                }
                else
                {
                    if (XYDirection == Direction.UpRight)
                    {
                        // Each diagonal starts from the nearest axis bearing and adds or subtracts
                        // the arctangent of the vertical over the horizontal distance. From (0,0)
                        // to (10,-10) this gives 90 - 45 = 45; to (10,10) it gives 90 + 45 = 135,
                        // to (-10,10) 270 - 45 = 225 and to (-10,-10) 270 + 45 = 315.
                        DegAngle = 90 - Math.Atan((_point1.Y - _point2.Y) / (_point2.X - _point1.X)) * Rad2Deg;
                    }
                    else if (XYDirection == Direction.DownRight)
                    {
                        DegAngle = 90 + Math.Atan((_point2.Y - _point1.Y) / (_point2.X - _point1.X)) * Rad2Deg;
                    }
                    else if (XYDirection == Direction.DownLeft)
                    {
                        DegAngle = 270 - Math.Atan((_point2.Y - _point1.Y) / (_point1.X - _point2.X)) * Rad2Deg;
                    }
                    else if (XYDirection == Direction.UpLeft)
                    {
                        DegAngle = 270 + Math.Atan((_point1.Y - _point2.Y) / (_point1.X - _point2.X)) * Rad2Deg;
                    }
                    return DegAngle;
                }
            }
        }


    }
}
