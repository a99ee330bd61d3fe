/*
 * Builds three shared explosion animations from loaded textures and advances them. Init loads each
 * frame list through the ContentManager and wraps it in an Animation that does not loop, is
 * stopped and sits at (-1000, -1000). It then attaches a color array from TextureProvider to each
 * one. The static properties stay null until Init has run, so UpdateAnimation and AddToHoldList
 * must only be called after it. Other code places and starts each instance, and UpdateAnimation
 * steps all three once per call.
 */
using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace SpaceshipDuel
{
    /// <summary>
    /// Each explosion kind exists as one instance, so every caller that moves or starts one changes
    /// the same object.
    /// </summary>
    public static class AnimationProvider
    {
        #region PropertiesAndMembers

        /// <summary>
        /// Holds the explosion animation object for the animation bounding box.
        /// </summary>
        public static Animation ExplosionBigBoundingBox { get; private set; }

        /// <summary>
        /// Holds the with the animation bigger explosion object for the animation bounding box.
        /// </summary>
        public static Animation ExplosionBiggerBoundingBox { get; private set; }

        /// <summary>
        /// Holds the animation explosion object for the animation small bounding box.
        /// </summary>
        public static Animation ExplosionSmallBoundingBox { get; private set; }

        /// <summary>
        /// Holds the spritesheet array for the big explosion animation.
        /// </summary>
        private static Texture2D[] animationExplosionBig;

        /// <summary>
        /// Holds the spritesheet array for the bigger explosion animation.
        /// </summary>
        private static Texture2D[] animationExplosionBigger;

        /// <summary>
        /// Holds the spritesheet array for the small explosion animation.
        /// </summary>
        private static Texture2D[] animationExplosionSmall;
        #endregion
        #region Init
        /// <summary>
        /// Textures load in array order. ContentManager.Load throws when an asset cannot be found,
        /// which leaves the later arrays and animations unassigned.
        /// </summary>
        public static void Init(ContentManager content)
        {
            // Sixteen frames, numbered 01 to 16.
            animationExplosionBig = new Texture2D[] {content.Load<Texture2D>("Animation/00_Explosion_1_128px/Explosion_ 01"),
                content.Load<Texture2D>("Animation/00_Explosion_1_128px/Explosion_ 02"),
                content.Load<Texture2D>("Animation/00_Explosion_1_128px/Explosion_ 03"),
                content.Load<Texture2D>("Animation/00_Explosion_1_128px/Explosion_ 04"),
                content.Load<Texture2D>("Animation/00_Explosion_1_128px/Explosion_ 05"),
                content.Load<Texture2D>("Animation/00_Explosion_1_128px/Explosion_ 06"),
                content.Load<Texture2D>("Animation/00_Explosion_1_128px/Explosion_ 07"),
                content.Load<Texture2D>("Animation/00_Explosion_1_128px/Explosion_ 08"),
                content.Load<Texture2D>("Animation/00_Explosion_1_128px/Explosion_ 09"),
                content.Load<Texture2D>("Animation/00_Explosion_1_128px/Explosion_ 10"),
                content.Load<Texture2D>("Animation/00_Explosion_1_128px/Explosion_ 11"),
                content.Load<Texture2D>("Animation/00_Explosion_1_128px/Explosion_ 12"),
                content.Load<Texture2D>("Animation/00_Explosion_1_128px/Explosion_ 13"),
                content.Load<Texture2D>("Animation/00_Explosion_1_128px/Explosion_ 14"),
                content.Load<Texture2D>("Animation/00_Explosion_1_128px/Explosion_ 15"),
                content.Load<Texture2D>("Animation/00_Explosion_1_128px/Explosion_ 16")
            };

            // Seventeen frames, numbered 00 to 16, one more than the other two sheets.
            animationExplosionBigger = new Texture2D[] {
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 00"),
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 01"),
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 02"),
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 03"),
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 04"),
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 05"),
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 06"),
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 07"),
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 08"),
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 09"),
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 10"),
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 11"),
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 12"),
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 13"),
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 14"),
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 15"),
                content.Load<Texture2D>("Animation/0_Animation_Explosion_SS_128px/Explosion_ 16")

            };

            // Sixteen frames, numbered 01 to 16, from the 32px set.
            animationExplosionSmall = new Texture2D[] {content.Load<Texture2D>("Animation/02_Explosion_Particles_32px/Explosion_ 01"),
                content.Load<Texture2D>("Animation/02_Explosion_Particles_32px/Explosion_ 02"),
                content.Load<Texture2D>("Animation/02_Explosion_Particles_32px/Explosion_ 03"),
                content.Load<Texture2D>("Animation/02_Explosion_Particles_32px/Explosion_ 04"),
                content.Load<Texture2D>("Animation/02_Explosion_Particles_32px/Explosion_ 05"),
                content.Load<Texture2D>("Animation/02_Explosion_Particles_32px/Explosion_ 06"),
                content.Load<Texture2D>("Animation/02_Explosion_Particles_32px/Explosion_ 07"),
                content.Load<Texture2D>("Animation/02_Explosion_Particles_32px/Explosion_ 08"),
                content.Load<Texture2D>("Animation/02_Explosion_Particles_32px/Explosion_ 09"),
                content.Load<Texture2D>("Animation/02_Explosion_Particles_32px/Explosion_ 10"),
                content.Load<Texture2D>("Animation/02_Explosion_Particles_32px/Explosion_ 11"),
                content.Load<Texture2D>("Animation/02_Explosion_Particles_32px/Explosion_ 12"),
                content.Load<Texture2D>("Animation/02_Explosion_Particles_32px/Explosion_ 13"),
                content.Load<Texture2D>("Animation/02_Explosion_Particles_32px/Explosion_ 14"),
                content.Load<Texture2D>("Animation/02_Explosion_Particles_32px/Explosion_ 15"),
                content.Load<Texture2D>("Animation/02_Explosion_Particles_32px/Explosion_ 16")
            };
            // PlayTime is 240000 * 2 = 480,000 ticks (48 ms) per frame, and the total is 480,000 *
            // 16 = 7,680,000 ticks (768 ms). Loop, isPlaying and pause all start false, so nothing
            // advances until StartAnimation is called.
            ExplosionBigBoundingBox = new Animation(animationExplosionBig, new Vector2(-1000, -1000), new TimeSpan(240000 * 2), false, false, false, new TimeSpan(240000 * 2 * 16));
            // Uses the same 480,000-tick frame time and 7,680,000-tick total as the big explosion.
            ExplosionBiggerBoundingBox = new Animation(animationExplosionBigger, new Vector2(-1000, -1000), new TimeSpan(240000 * 2), false, false, false, new TimeSpan(240000 * 2 * 16));
            // 240000 / 5 = 48,000 ticks (4.8 ms) per frame, a tenth of the big explosion's, with a
            // total of 48,000 * 16 = 768,000 ticks.
            ExplosionSmallBoundingBox = new Animation(animationExplosionSmall, new Vector2(-1000, -1000), new TimeSpan(240000 / 5), false, false, false, new TimeSpan(240000 / 5 * 16));
            // ColorData takes whatever array reference TextureProvider holds at this moment, so
            // those arrays need to exist before Init runs.
            ExplosionBigBoundingBox.ColorData = TextureProvider.ColExplosionBig;
            ExplosionBiggerBoundingBox.ColorData = TextureProvider.ColExplosionBigger;
            ExplosionSmallBoundingBox.ColorData = TextureProvider.ColExplosion32;
        }
        #endregion

        #region Logic
        /// <summary>
        /// Update changes nothing on an instance that is not playing or is paused, so calling this
        /// every frame leaves idle explosions as they are.
        /// </summary>
        public static void UpdateAnimation(GameTime gameTime)
        {
            ExplosionBigBoundingBox.Update(gameTime);
            ExplosionBiggerBoundingBox.Update(gameTime);
            ExplosionSmallBoundingBox.Update(gameTime);
            
            
        }
        /// <summary>
        /// Holds the shared small explosion on its last frame. HoldOn sets IsPlaying first, but it
        /// only counts time while FrameCounter is on the final frame and the animation is not
        /// paused.
        /// </summary>
        public static void AddToHoldList(GameTime gameTime, Asteroid asteroid)
        {
            
            // holdTime is 2400000 * 5 = 12,000,000 ticks (1.2 s) and the earlier-animation time is
            // 240000 * 2 * 16 = 7,680,000 ticks. HoldOn's total therefore reaches the limit once
            // the animation's frame time reaches 4,320,000 ticks (432 ms), and the next call made
            // on the last frame sets HasBeenHolded.
            ExplosionSmallBoundingBox.HoldOn(gameTime,new TimeSpan(2400000*5), new TimeSpan(240000*2*16));
            
        }
        #endregion
    }
}
