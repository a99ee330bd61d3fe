/*
 * A stationary pickup drawn as one tile from a horizontal sprite strip, with the tile chosen by
 * its type. It never moves, and nothing in it sets destroyMe to true; only the property setter
 * does.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SpaceshipDuel
{
    public class Upgrade : GameObject
    {
        private bool destroyMe;
        /// <summary>
        /// Selects the sprite column in Draw, so changing it after creation changes the drawn tile.
        /// </summary>
        private UpgadeTypes type;

        public bool DestroyMe
        {
            get { return destroyMe; }
            set { destroyMe = value; }
        }

        public UpgadeTypes Type
        {
            get { return type; }
            set { type = value; }
        }

        public Upgrade(TextureData newTextureData, Vector2 newCenter, UpgadeTypes newType)
        {
            textureData = newTextureData;
            center = newCenter;
            type = newType;
            destroyMe = false;
        }

        /// <summary>
        /// Empty: pickups stay where they were placed and never expire on their own.
        /// </summary>
        public void Update()
        {
            
        }

        public void Draw(SpriteBatch spriteBatch, float xOffset, float yOffset)
        {
            if (!destroyMe)
            {
                // Destination rectangle centered on center, using integer halving of the tile
                // size, and shifted by the view offset.
                var rec = new Rectangle((int)(center.X - textureData.tileWidth / 2 + xOffset), (int)(center.Y - textureData.tileHeight / 2 + yOffset), textureData.tileWidth, textureData.tileHeight);

                // Strip columns in the top row are ShieldRefresh 0, Weapon 1, Speed 2 and Special
                // 3, each tileWidth wide. Any other value draws nothing.
                switch (type)
                {
                    case UpgadeTypes.Weapon :
                        spriteBatch.Draw(textureData.texture, rec, new Rectangle(textureData.tileWidth, 0, textureData.tileWidth, textureData.tileHeight), Color.White);
                        break;
                    case UpgadeTypes.Speed :
                        spriteBatch.Draw(textureData.texture, rec, new Rectangle(2 * textureData.tileWidth, 0, textureData.tileWidth, textureData.tileHeight), Color.White);
                        break;
                    case UpgadeTypes.ShieldRefresh :
                        spriteBatch.Draw(textureData.texture, rec, new Rectangle(0, 0, textureData.tileWidth, textureData.tileHeight), Color.White);
                        break;
                    case UpgadeTypes.Special:
                        spriteBatch.Draw(textureData.texture, rec, new Rectangle(3 * textureData.tileWidth, 0, textureData.tileWidth, textureData.tileHeight), Color.White);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
