/*
 * Static geometry for a square world whose edges wrap. Distances take the shorter way across each
 * axis, and the circle overlap test builds on that distance. PixelCollision compares opaque texels
 * of two rotated textures, and ElasticCollision computes velocities after a bounce.
 * ElasticCollision uses the same shortest-way offset as GetDistance, so the bounce direction
 * matches the side where the objects actually touch.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceshipDuel
{
    public static class CollisionHelper
    {
        /// <summary>
        /// Equal-mass elastic bounce. Velocities are split into a part along the center line and a
        /// part across it; the along parts are swapped, the across parts kept, and both are turned
        /// back into world axes. Results come back through the ref parameters.
        /// </summary>
        public static void ElasticCollision(Vector2 center1, Vector2 center2, Vector2 velocity1, Vector2 velocity2, int worldSize, ref Vector2 result1, ref Vector2 result2)
        {
            double dx = center2.X - center1.X;
            double dy = center2.Y - center1.Y;

            // A gap over half the map, either way, is replaced by the short way across the edge.
            if (Math.Abs(dx) > worldSize / 2)
            {
                if (dx < 0)
                {
                    // Example: with worldSize 1000, dx -900 becomes 100, meaning center2 lies 100
                    // units to the right across the edge.
                    dx = worldSize - Math.Abs(dx);
                }
                else
                {
                    dx = dx - worldSize;
                }
            }

            if (Math.Abs(dy) > worldSize / 2)
            {
                if (dy < 0)
                {
                    dy = worldSize - Math.Abs(dy);
                }
                else
                {
                    dy = dy - worldSize;
                }
            }

            double length = Math.Sqrt(dx * dx + dy * dy); 

            // These are the cosine and sine of the angle of the center-to-center line.
            double ct = dx / length; // cos(theta)
            double st = dy / length; // sin(theta)


            // v is the component along the line from center1 toward center2, and n is the
            // perpendicular component.
            double v1 = velocity1.X * ct + velocity1.Y * st;
            double n1 = velocity1.X * -st + velocity1.Y * ct;

            double v2 = velocity2.X * ct + velocity2.Y * st;
            double n2 = velocity2.X * -st + velocity2.Y * ct;

            // A negative difference means the objects are already separating along the line, so
            // velocities come back unchanged. This stops overlapping objects from bouncing again
            // each frame.
            if (v1 - v2 < 0)
            {
                result1 = velocity1;
                result2 = velocity2;
                return;
            }

            // Swapping the along-line components is the equal-mass elastic exchange, which
            // preserves momentum and energy along the line.
            var temp = v2;
            v2 = v1;
            v1 = temp;

            // Inverse rotation back to world X and Y.
            var v1tx = v1 * ct + n1 * -st;
            var v1ty = v1 * st + n1 * ct;

            var v2tx = v2 * ct + n2 * -st;
            var v2ty = v2 * st + n2 * ct;

            result1 = new Vector2((float)v1tx, (float)v1ty);
            result2 = new Vector2((float)v2tx, (float)v2ty);

        }

        /// <summary>
        /// Touching circles count as a collision because the test uses &lt;=.
        /// </summary>
        public static bool Collision(Vector2 center1, float radius1, Vector2 center2, float radius2, int worldSize)
        {
            var minDist = radius1 + radius2;
            var dist = GetDistance(center1, center2, worldSize);

            if (dist <= minDist)
            {
                return true;
            }

            return false;
        }

        public static bool PixelCollision(Color[,] colors1, Vector2 center1, float rotationAngle1, Color[,] colors2, Vector2 center2, float rotationAngle2)
        {
            // Arrays are indexed [x, y], so dimension 0 is the width.
            int width1 = colors1.GetLength(0), height1 = colors1.GetLength(1);
            int width2 = colors2.GetLength(0), height2 = colors2.GetLength(1);

            // Calculate the transformation matrices
            Matrix rotation1 = Matrix.CreateRotationZ(rotationAngle1);
            Matrix rotation2 = Matrix.CreateRotationZ(rotationAngle2);

            Matrix translation1 = Matrix.CreateTranslation(center1.X, center1.Y, 0);
            Matrix translation2 = Matrix.CreateTranslation(center2.X, center2.Y, 0);

            // Each transform maps a texel position to world space. It shifts the texture center to
            // the origin, rotates, then moves to the object's center. Integer halving drops half a
            // pixel for odd sizes.
            Matrix transform1 = Matrix.CreateTranslation(-width1 / 2, -height1 / 2, 0) * rotation1 * translation1;
            Matrix transform2 = Matrix.CreateTranslation(-width2 / 2, -height2 / 2, 0) * rotation2 * translation2;

            // Calculate the relative transformation matrix between the two textures
            Matrix relativeTransform = transform1 * Matrix.Invert(transform2);

            // Transform the pixel colors of the first texture into the coordinate system of the second texture
            for (int x1 = 0; x1 < width1; x1++)
            {
                for (int y1 = 0; y1 < height1; y1++)
                {
                    Vector2 pos1 = new Vector2(x1, y1);
                    // relativeTransform goes from texture 1 to world and then from world to
                    // texture 2, giving the texel of the second texture under this one. Truncation
                    // picks the texel it falls in.
                    Vector2 pos2 = Vector2.Transform(pos1, relativeTransform);

                    int x2 = (int)pos2.X;
                    int y2 = (int)pos2.Y;

                    // Check if the transformed position lies inside the second texture
                    if (x2 >= 0 && x2 < width2 && y2 >= 0 && y2 < height2)
                    {
                        // Check if the pixels overlap
                        if (colors1[x1, y1].A > 0 && colors2[x2, y2].A > 0)
                        {
                            // Returns on the first pair of texels that both have nonzero alpha. In
                            // the worst case every texel of the first texture is visited.
                            return true;
                        }
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// The second position is truncated to whole units before measuring.
        /// </summary>
        public static float GetDistance(Vector2 obj1Pos, Vector2 obj2Pos, int worldSize)
        {
            return (GetDistance(obj1Pos, (int)(obj2Pos.X), (int)(obj2Pos.Y), worldSize));
        }

        public static float GetDistance(Vector2 obj1Pos, int obj2PosX, int obj2PosY, int worldSize)
        {
            float distanceX = Math.Abs(obj1Pos.X - obj2PosX);
            float distanceY = Math.Abs(obj1Pos.Y - obj2PosY);

            // On each axis, a gap over half the world is replaced by the way around the edge. With
            // worldSize 1000, X values 950 and 50 give a gap of 900, which becomes 100.
            if (distanceX > worldSize / 2)
            {
                distanceX = worldSize - distanceX;
            }

            if (distanceY > worldSize / 2)
            {
                distanceY = worldSize - distanceY;
            }

            return (float)(Math.Sqrt(distanceX * distanceX + distanceY * distanceY));
        }

        /// <summary>
        /// Same wrapped measure as above, with all coordinates as integers.
        /// </summary>
        public static float GetDistance(int obj1PosX, int obj1PosY, int obj2PosX, int obj2PosY, int worldSize)
        {
            float distanceX = Math.Abs(obj1PosX - obj2PosX);
            float distanceY = Math.Abs(obj1PosY - obj2PosY);

            if (distanceX > worldSize / 2)
            {
                distanceX = worldSize - distanceX;
            }

            if (distanceY > worldSize / 2)
            {
                distanceY = worldSize - distanceY;
            }

            return (float)(Math.Sqrt(distanceX * distanceX + distanceY * distanceY));
        }
    }
}
