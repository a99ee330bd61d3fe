/*
 * Animates the game-over screen, where two images slide down from the top while a WaitTimer of 5.0
 * runs. One image is centred in the left area and the other in the right area. StartGameOver
 * resets the timer and the shared height; GameOverElapsed recomputes the height each frame and
 * reports when the timer has expired; Draw paints both images at that height.
 */
#region Using-Anweisungen

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion


namespace SpaceshipDuel
{
    public static class GameOverState
    {
        private static WaitTimer wtimer;
        private static int height;

        static GameOverState() {
            wtimer = new WaitTimer(5.0);
            height = 0;

        }
        public static void StartGameOver() {
            wtimer.Reset();
            height = 0;
        }

        public static bool GameOverElapsed(GameTime gameTime, int maxHeight)
        {
            try
            {
                // With a maxHeight of 600 and 2.5 returned by GetTimeSinceLastCheck, the height is
                // 300. Any exception returns true and so ends the game-over phase.
                height = (int)(maxHeight / 5f * wtimer.GetTimeSinceLastCheck());
                return wtimer.IsElapsed(gameTime.ElapsedGameTime.TotalSeconds);
            }
            catch (Exception)
            {
                return true;
            }
        }
        public static void Draw(GraphicsDevice gd, TextureData textureLeft, TextureData textureRight, int widthLeft, int widthRight)
        {
            // Creates a new SpriteBatch on every draw call and disposes it at the end.
            SpriteBatch spriteBatch = new SpriteBatch(gd);
            spriteBatch.Begin();
            spriteBatch.Draw(textureLeft.texture, new Rectangle(widthLeft / 2 - textureLeft.halfwidth, height, textureLeft.width, textureLeft.height), Color.White);
            // The right image is centred at widthLeft plus half of widthRight, which is the middle
            // of the area that starts where the left area ends.
            spriteBatch.Draw(textureRight.texture, new Rectangle(widthLeft + widthRight / 2 - textureRight.halfwidth, height, textureRight.width, textureRight.height), Color.White);
            spriteBatch.End();
            spriteBatch.Dispose();
        }
    }
}
