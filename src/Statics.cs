/*
 * Returns the angle in radians from the screen centre to a point. It adds 180 degrees on the left
 * half so that the arctangent covers the full circle; points right of centre give values between
 * -90 and 90 degrees.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ideia
{
    class Statics
    {
        public static float AngleByMousePosition(Vector2 Mouse, Vector2 ScreenSize)
        {
            if (Mouse.X >= ScreenSize.X / 2)
                return (float)Math.Atan((Mouse.Y - ScreenSize.Y / 2) / (Mouse.X - ScreenSize.X / 2));
            else
                return (float)Math.Atan((Mouse.Y - ScreenSize.Y / 2) / (Mouse.X - ScreenSize.X / 2)) + MathHelper.ToRadians(180);
        }
    }
}
