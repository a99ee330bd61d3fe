/*
 * Builds a scaled-down radar for two players, checking every position at shifts of one worldSize
 * on each axis as well as unshifted. Callers clear both lists with ResetObjectList, pass each
 * object through UpdateObjectList, then call Draw for each player. The update tests nine shifted
 * copies of the object against each player, keeps the in-range copies divided by scale, and caches
 * both player positions. Draw plots the stored dots, then uses DrawPlayer and those cached
 * positions to mark the opponent's in-range copies.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceshipDuel
{
    public class Radar
    {
        #region variables

        /// <summary>
        /// Shrink factor from world units to radar pixels, so a world offset of 1000 becomes 100.
        /// </summary>
        const int scale = 10;
        /// <summary>
        /// Range in world units; a copy counts only when strictly closer than this, so one exactly
        /// 2000 away is left out.
        /// </summary>
        const int radarRadius = 2000;

        /// <summary>
        /// Scaled positions of objects in range of each player; UpdateObjectList only appends, so
        /// they pile up until ResetObjectList.
        /// </summary>
        List<Vector2> objectList1;
        List<Vector2> objectList2;
        Texture2D pixelTexture;

        /// <summary>
        /// Shift used in every distance test; if worldSize is below twice radarRadius, two copies
        /// of one object can both be in range and be added twice.
        /// </summary>
        int worldSize;
        /// <summary>
        /// Written by every UpdateObjectList call and read by DrawPlayer; both are the zero vector
        /// until the first update.
        /// </summary>
        Vector2 player1Pos, player2Pos;
        #endregion

        #region constructor

        public Radar(TextureData newPixelTexture, int newWorldSize)
        {
            pixelTexture = newPixelTexture.texture;
            worldSize = newWorldSize;  

            objectList1 = new List<Vector2>();
            objectList2 = new List<Vector2>();
        }
        #endregion

        #region methods

        public void ResetObjectList()
        {
            objectList1.Clear();
            objectList2.Clear();
        }

        /// <summary>
        /// Tests the object at shifts of -worldSize, 0 and +worldSize on each axis against each
        /// player. Example with worldSize 10000 and equal y: player x 500, object x 9800; the
        /// unshifted gap is 9300, but the copy shifted by -10000 sits at -200, 700 away, so it is
        /// stored as -20.
        /// </summary>
        public void UpdateObjectList(Vector2 objectPosition, Vector2 player1Position, Vector2 player2Position)
        {
            UpdateObjectListPlayer1(objectPosition, player1Position, -worldSize, -worldSize);
            UpdateObjectListPlayer1(objectPosition, player1Position, -worldSize, 0);
            UpdateObjectListPlayer1(objectPosition, player1Position, -worldSize, worldSize);
            UpdateObjectListPlayer1(objectPosition, player1Position, 0, -worldSize);
            UpdateObjectListPlayer1(objectPosition, player1Position, 0, 0);
            UpdateObjectListPlayer1(objectPosition, player1Position, 0, worldSize);
            UpdateObjectListPlayer1(objectPosition, player1Position, worldSize, -worldSize);
            UpdateObjectListPlayer1(objectPosition, player1Position, worldSize, 0);
            UpdateObjectListPlayer1(objectPosition, player1Position, worldSize, worldSize);

            UpdateObjectListPlayer2(objectPosition, player2Position, -worldSize, -worldSize);
            UpdateObjectListPlayer2(objectPosition, player2Position, -worldSize, 0);
            UpdateObjectListPlayer2(objectPosition, player2Position, -worldSize, worldSize);
            UpdateObjectListPlayer2(objectPosition, player2Position, 0, -worldSize);
            UpdateObjectListPlayer2(objectPosition, player2Position, 0, 0);
            UpdateObjectListPlayer2(objectPosition, player2Position, 0, worldSize);
            UpdateObjectListPlayer2(objectPosition, player2Position, worldSize, -worldSize);
            UpdateObjectListPlayer2(objectPosition, player2Position, worldSize, 0);
            UpdateObjectListPlayer2(objectPosition, player2Position, worldSize, worldSize);
        }

        /// <summary>
        /// A stored point p is placed at p + center * (1 - 1/scale), which shrinks the world about
        /// center, so a world point equal to center lands on center. Example with center (500,
        /// 300): the offset is (450, 270), and a dot stored as (100, 0), from world (1000, 0), is
        /// drawn at (550, 270). Any player value other than 1 selects player 2's list.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, Vector2 center, int player)
        {
            
            Vector2 centerScaled = center / scale;
            float radarOffsetX = center.X - centerScaled.X;
            float radarOffsetY = center.Y - centerScaled.Y;

            if (player == 1)
            {
                for (int i = 0; i < objectList1.Count; i++)
                {
                    // Each dot is a 2 by 2 rectangle stretched from the texture's top-left pixel;
                    // the float sums are cast to int, which truncates toward zero.
                    spriteBatch.Draw(pixelTexture, new Rectangle((int)(objectList1[i].X + radarOffsetX), (int)(objectList1[i].Y + radarOffsetY), 2, 2), new Rectangle(0, 0, 1, 1), Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                }

                // Only the opponent is marked here, at each of its nine shifted copies that lies
                // in range.
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, -worldSize, -worldSize);
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, 0, -worldSize);
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, worldSize, -worldSize);
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, -worldSize, 0);
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, 0, 0);
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, worldSize, 0);
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, -worldSize, worldSize);
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, 0, worldSize);
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, worldSize, worldSize);
                
            }
            else
            {
                for (int i = 0; i < objectList2.Count; i++)
                {
                    spriteBatch.Draw(pixelTexture, new Rectangle((int)(objectList2[i].X + radarOffsetX), (int)(objectList2[i].Y + radarOffsetY), 2, 2), new Rectangle(0, 0, 1, 1), Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                }
                
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, -worldSize, -worldSize);
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, 0, -worldSize);
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, worldSize, -worldSize);
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, -worldSize, 0);
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, 0, 0);
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, worldSize, 0);
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, -worldSize, worldSize);
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, 0, worldSize);
                DrawPlayer(spriteBatch, center, player, radarOffsetX, radarOffsetY, worldSize, worldSize);
                
            }

        }

        /// <summary>
        /// Adds the copy shifted by (xOffset, yOffset) when it is within radarRadius of player 1,
        /// storing it divided by scale; the Abs calls do not change the length. It caches player
        /// 1's position even when nothing is added.
        /// </summary>
        private void UpdateObjectListPlayer1(Vector2 objectPosition, Vector2 player1Position, float xOffset, float yOffset)
        {
            float distance;
            Vector2 distVector;

            distVector = new Vector2(System.Math.Abs(player1Position.X - objectPosition.X - xOffset), System.Math.Abs(player1Position.Y - objectPosition.Y - yOffset));
            distance = distVector.Length();

            if (distance < radarRadius)
            {
                objectList1.Add(new Vector2((objectPosition.X + xOffset) / scale, (objectPosition.Y + yOffset) / scale));
            }

            player1Pos = player1Position;
        }

        /// <summary>
        /// Same test as for player 1, against player 2's position and list; grouping the offset
        /// onto the object gives the same result.
        /// </summary>
        private void UpdateObjectListPlayer2(Vector2 objectPosition, Vector2 player2Position, float xOffset, float yOffset)
        {
            float distance;
            Vector2 distVector;

            distVector = new Vector2(System.Math.Abs(player2Position.X - (objectPosition.X + xOffset)), System.Math.Abs(player2Position.Y - (objectPosition.Y + yOffset)));
            distance = distVector.Length();

            if (distance < radarRadius)
            {
                objectList2.Add(new Vector2((objectPosition.X + xOffset) / scale, (objectPosition.Y + yOffset) / scale));
            }

            player2Pos = player2Position;
        }

        /// <summary>
        /// Draws the opponent's radar ship at its copy shifted by (worldOffsetX, worldOffsetY),
        /// scaled and offset like the dots, when that copy is within radarRadius. It relies on
        /// positions cached by the last UpdateObjectList.
        /// </summary>
        private void DrawPlayer(SpriteBatch spriteBatch, Vector2 center, int player, float radarOffsetX, float radarOffsetY, float worldOffsetX, float worldOffsetY)
        {
            float distance;
            Vector2 distVector;
            Vector2 playerPos, playerPosScaled;

            // Measured to the shifted copy that is drawn: player 2's for player 1, and player 1's
            // for player 2.
            if (player == 1)
                distVector = new Vector2(System.Math.Abs(player1Pos.X - (player2Pos.X + worldOffsetX)), System.Math.Abs(player1Pos.Y - (player2Pos.Y + worldOffsetY)));
            else
                distVector = new Vector2(System.Math.Abs(player2Pos.X - (player1Pos.X + worldOffsetX)), System.Math.Abs(player2Pos.Y - (player1Pos.Y + worldOffsetY)));
            distance = distVector.Length();

            if (distance < radarRadius)
            {
                if (player == 1)
                {
                    playerPos = new Vector2(player2Pos.X + worldOffsetX, player2Pos.Y + worldOffsetY);
                    playerPosScaled = new Vector2(playerPos.X/scale, playerPos.Y/scale);

                    // The texture is drawn with its top-left corner at the point, not centred on
                    // it.
                    spriteBatch.Draw(TextureProvider.TexRadarShip.texture, new Vector2((int)(playerPosScaled.X + radarOffsetX), (int)(playerPosScaled.Y + radarOffsetY)), Color.White);
                }
                else
                {
                    playerPos = new Vector2(player1Pos.X + worldOffsetX, player1Pos.Y + worldOffsetY);
                    playerPosScaled = new Vector2(playerPos.X / scale, playerPos.Y / scale);

                    spriteBatch.Draw(TextureProvider.TexRadarShip.texture, new Vector2((int)(playerPosScaled.X + radarOffsetX), (int)(playerPosScaled.Y + radarOffsetY)), Color.White);
                }
            }
        }
        #endregion
    }
}
