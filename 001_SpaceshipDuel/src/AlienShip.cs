/*
 * Holds the shared state of the duel's ships: a position in a square world that wraps at
 * worldSize, and a texture. GameObject draws its texture unrotated and centered on its position.
 * AlienShip adds shield, bullet and steering fields, a rotated draw, damage taken by subtracting
 * from the shield, and the edge wrap that derived ships run after each move. AlienShip declares no
 * constructor, so derived ships go through the parameterless base constructors and assign every
 * field in their own constructors.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SpaceshipDuel
{
    // ゲームオブジェクトの状態を表すクラスです．
    public class GameObject
    {
        protected Vector2 center;
        protected TextureData textureData;
        protected int worldSize;

        public Vector2 Center
        {
            get { return center; }
            set { center = value; }
        }

        protected GameObject()
        { }

        // 新しいインスタンスを初期化します．
        public GameObject(TextureData newTextureData, Vector2 newCenter, int newWorldSize)
        {
            textureData = newTextureData;
            center = newCenter;
            worldSize = newWorldSize;
        }

        public void Update()
        { }

        // オブジェクトを描画します．
        public void Draw(SpriteBatch spriteBatch, float xOffset = 0, float yOffset = 0)
        {
            // Turns the center into the top-left corner of a texture-sized rectangle so the sprite
            // sits centered on center; the int casts truncate toward zero.
            Rectangle targetRectangle =
                new Rectangle((int)(center.X - textureData.halfwidth),
                              (int)(center.Y - textureData.halfheight),
                              textureData.width, textureData.height);
            spriteBatch.Draw(textureData.texture, targetRectangle, Color.White);
        }
    }

    // エイリアンの状態を表すクラスです．
    public class AlienShip : GameObject
    {
        protected TextureData shotTextureData;
        protected int bulletCount;

        protected int maxBulletCount;
        protected int maxBulletDistance;
        protected int shieldPower;
        protected int maxShieldPower;

        protected float bulletSpeed;

        /// <summary>
        /// rotation is added to rotationAngle on every update, so it acts as the turn rate per
        /// frame; speed scales the heading into velocity.
        /// </summary>
        protected float rotation;
        protected float speed;
        protected float rotate_speed;

        protected float nextBulletInterval;
        /// <summary>
        /// These divide π to give turn steps per update: smaller divisors turn faster, e.g. π/20 ≈
        /// 0.157 rad and π/70 ≈ 0.045 rad.
        /// </summary>
        protected const int RotationDivisor0 = 20;
        protected const int RotationDivisor1 = 30;
        protected const int RotationDivisor2 = 40;
        protected const int RotationDivisor3 = 50;
        protected const int RotationDivisor4 = 60;
        protected const int RotationDivisor5 = 70;
        /// <summary>
        /// These divide maxSpeed during evasive turns; the larger divisors belong to the nearest
        /// distance bands, so a ship drops to half speed when closest.
        /// </summary>
        protected const float SpeedDivisor1 = 2.0f;
        protected const float SpeedDivisor2 = 1.8f;
        protected const float SpeedDivisor3 = 1.6f;
        protected const float SpeedDivisor4 = 1.4f;
        protected const float SpeedDivisor5 = 1.2f;

        public float RotationAngle
        {
            get { return rotationAngle; }
            set { rotationAngle = value; }
        }

        protected float rotationAngle;

        public int ShieldPower
        {
            get { return shieldPower; }
            set { shieldPower = value; }
        }

        public Vector2 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        protected Vector2 velocity;

        public int MaxBulletDistance
        {
            set { maxBulletDistance = value; }
            get { return maxBulletDistance; }
        }

        protected WaitTimer nextBulletTimer;
        protected List<Bullet> bullets;

        /// <summary>
        /// Half the texture height serves as the collision radius, whatever the width.
        /// </summary>
        public int Radius { get { return textureData.halfheight; } }

        public int MaxShieldPower
        {
            set { maxShieldPower = value; }
            get { return maxShieldPower; }
        }

        /// <summary>
        /// Draws at center shifted by the offsets, rotating by rotationAngle about the texture's
        /// middle at scale 1, so the sprite turns in place.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, float xOffset, float yOffset)
        {
            spriteBatch.Draw(textureData.texture,
                             new Vector2(center.X + xOffset, center.Y + yOffset),
                             new Rectangle(0, 0, textureData.width, textureData.height),
                             Color.White, rotationAngle,
                             new Vector2(textureData.halfwidth, textureData.halfheight),
                             1.0f, SpriteEffects.None, 0.0f);
        }

        /// <summary>
        /// The shield has no floor here and can go negative; a negative damage raises it with no
        /// cap at maxShieldPower.
        /// </summary>
        public void Hit(int damage = 1)
        {
            shieldPower -= damage;
        }

        /// <summary>
        /// Wraps the center onto a torus of side worldSize by shifting each axis at most once: with
        /// worldSize 4000, X of -10 becomes 3990 and X of 4005 becomes 5, while a point more than
        /// one worldSize outside is still outside after one call.
        /// </summary>
        protected void CheckPosition()
        {
            if (center.X < 0)
                center.X = worldSize + center.X;
            else if (center.X >= worldSize)
                center.X = center.X - worldSize;

            if (center.Y < 0)
                center.Y = worldSize + center.Y;
            else if (center.Y >= worldSize)
                center.Y = center.Y - worldSize;
        }
    }
}
