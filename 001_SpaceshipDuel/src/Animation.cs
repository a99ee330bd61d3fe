using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceshipDuel
{
    /// <summary>
    /// Plays an array of textures frame by frame. FrameCounter indexes Spritesheet, and frameTime
    /// counts only the time spent in the current frame.
    /// </summary>
    public class Animation
    {
        #region PropertiesAndMembers
        /// <summary>
        /// True, when animation should be played as loop.
        /// </summary>
        public bool Loop;

        /// <summary>
        /// True, when animation is actually playing.
        /// </summary>
        public bool IsPlaying { get; set; }

        /// <summary>
        /// Position of the object.
        /// </summary>
        public Vector2 Position;

        /// <summary>
        /// True, when animation is paused.
        /// </summary>
        public bool Pause;

        /// <summary>
        /// Array with the spritesheet. 
        /// </summary>
        public Texture2D[] Spritesheet;

        /// <summary>
        /// Indicates the current frame/image in the spritesheet array.
        /// </summary>
        public int FrameCounter;

        /// <summary>
        /// Indicates the time between animation frames.
        /// </summary>
        public TimeSpan PlayTime;

        /// <summary>
        /// Indicates the total time from animation start till animation end.
        /// </summary>
        private TimeSpan totalTime;

        /// <summary>
        /// Indicates the time span from the last frame being played against the timespan the frame should be played.
        /// </summary>
        private TimeSpan elapsingTime;

        /// <summary>
        /// Indicates the time span of the last frame being played.
        /// </summary>
        private TimeSpan frameTime;

        /// <summary>
        /// Indicates the time span of the last frame being played. Use for global calculations if required for other animations
        /// in context of the last animation.
        /// </summary>
        private TimeSpan totalFrameTime;

        /// <summary>
        /// Indicates the time the animation is held
        /// </summary>
        private TimeSpan holdTime;

        /// <summary>
        /// Used for holding the frame on a specific frame(last frame). Use for global calculations when holding the frame.
        /// </summary>
        private TimeSpan totalHoldTime;

        private Color[,] colorData;

        /// <summary>
        /// Per-pixel colours used for collision tests. Several animations can share the same array.
        /// </summary>
        public Color[,] ColorData
        {
            get { return colorData; }
            set { colorData = value; }
        }
        #endregion

        #region EventHandling

        /// <summary>
        /// Indicates whether the animation has been played and met the end of the life span.
        /// </summary>
        private bool hasBeenPlayed = false;

        /// <summary>
        /// Indicates whether the animation has been holded existing on the final frame of the last animation in context.
        /// </summary>
        private bool hasBeenHolded = false;

        /// <summary>
        /// True once a non-looping animation has played to its end. StopAnimation called from
        /// outside sets it back to false.
        /// </summary>
        public bool HasBeenPlayed
        {
            get
            {
                return hasBeenPlayed;
            }

        }

        /// <summary>
        /// Becomes true only through HoldOn, and StopAnimation clears it again.
        /// </summary>
        public bool HasBeenHolded
        {
            get
            {
                return hasBeenHolded;
            }

        }
        #endregion

        #region Start & Stop
        /// <summary>
        /// Constructor to initialize the animation object.
        /// </summary>
        /// <param name="spriteSheet">Array with the textures needed for the animation.(spritesheet)</param>
        /// <param name="position">Position of the animation</param>
        /// <param name="playTime">Time that should elapse before the next frame in the spritesheet array will be displayed</param>
        /// <param name="loop">Indicates whether the animation will be played as a loop.</param>
        /// <param name="isPlaying">Indicates whether to start the animation immediately upon initialization.</param>
        /// <param name="pause">Inticates whether to pause the animation upon initialization.</param>
        public Animation(Texture2D[] spriteSheet, Vector2 position, TimeSpan playTime, bool loop, bool isPlaying, bool pause, TimeSpan totalAnimationTime)
        {
            // totalAnimationTime is not the same as playTime × frame count. Only the looping
            // branch of Update uses it, to stretch or shrink PlayTime.
            this.Loop = loop;
            this.IsPlaying = isPlaying;
            this.Position = position;
            this.Pause = pause;
            this.Spritesheet = spriteSheet;
            // Every animation starts on the first texture. Only IsPlaying decides whether it
            // advances.
            this.FrameCounter = 0;
            this.PlayTime = playTime;
            this.totalTime = totalAnimationTime;
        }

        /// <summary>
        /// Starts the Animation.
        /// </summary>
        public void StartAnimation()
        {
            IsPlaying = true;
        }

        /// <summary>
        /// Stops the animation and resets everything. Stops as well the animation if in loop and sets isPlaying boolean to false.
        /// </summary>
        public void StopAnimation()
        {
            // Loop is cleared too. A looping animation that is stopped must have Loop set again
            // before it restarts, or it will play once.
            Loop = false;
            hasBeenPlayed = false;
            hasBeenHolded = false;
            // Resetting frameTime lets the next start spend a full PlayTime on frame 0 instead of
            // reusing leftover time.
            frameTime = new TimeSpan();
            IsPlaying = false;
            FrameCounter = 0;
        }

        /// <summary>
        /// Pauses the animation. Does not end the animation it self. Can occur in the middle of it.
        /// </summary>
        public void Pausing()
        {
            // Nothing here clears Pause, so callers resume by setting the public field back to
            // false.
            Pause = true;
        }
        #endregion  

        #region Update

        /// <summary>
        /// Updates the animation. In case it is pausing, it stops to iterate. 
        /// </summary>
        /// <param name="gameTime">Used to calculate the duration of the animation.</param>
        public void Update(GameTime gameTime)
        {
            // Time stops accumulating while paused or stopped, so pausing freezes the current
            // frame and keeps its elapsed time.
            if (IsPlaying && !Pause)
            {
                frameTime += gameTime.ElapsedGameTime;
                totalFrameTime = frameTime;
                // Remaining time of the whole animation measured against time in the current
                // frame. It goes negative once frameTime passes totalTime.
                elapsingTime = totalTime - frameTime;

                // In case Playtime for next frame exceeded, next frame will be triggered.
                if (frameTime >= PlayTime && FrameCounter + 1 < Spritesheet.Length)
                {
                    // Only one frame is advanced per Update, even after a long stall. A slow frame
                    // delays the animation but never skips textures.
                    Iterate();
                }
                else if (frameTime >= PlayTime && FrameCounter + 1 == Spritesheet.Length)
                {
                    // The last frame is only reached when FrameCounter + 1 equals Length, so an
                    // empty Spritesheet never enters this branch. It too stays for PlayTime.
                    this.hasBeenPlayed = true;
                    #region Loop
                    // End of animation reached
                    if (Loop)
                    {
                        // Restarting jumps from the last frame back to the first once the last
                        // frame has had its PlayTime.
                        FrameCounter = 0;
                        if (frameTime >= totalTime)
                        {
                            frameTime = new TimeSpan();
                        }

                        // Begin animation all over again.
                        this.hasBeenPlayed = false;
                        // PlayTime is recomputed from the remaining time. For example, totalTime
                        // 7,680,000 ticks minus frameTime 480,000 gives 7,200,000, and 7,200,000 /
                        // 16 frames = 450,000 ticks per frame. frameTime starts again at zero, so
                        // the first frame gets its full PlayTime.
                        this.PlayTime = new TimeSpan(elapsingTime.Ticks / Spritesheet.Length);
                        frameTime = new TimeSpan();
                    }
                    #endregion
                    #region Stops
                    else
                    {
                        // Time ran out after last frame, stops animation.
                        StopAnimation();
                        this.hasBeenPlayed = true;
                    }
                    #endregion
                }

            }
        }
        #endregion
        #region Calculation
        /// <summary>
        /// Iterates through each frame oder of the spritesheet array.
        /// </summary>
        private void Iterate()
        {
            // Update only calls this while FrameCounter + 1 < Length, so the wrap below only
            // matters if other code calls it.
            FrameCounter++;
            if (FrameCounter == Spritesheet.Length)
            {
                FrameCounter = 0;
            }

            // frameTime is per frame, so it is reset on every advance.
            frameTime = new TimeSpan();
        }

        /// <summary>
        /// Holds the animation on the last frame taking into account the previous animation if required.
        /// </summary>
        /// <param name="gameTime">Used to calculate the duration of the animation.</param>
        /// <param name="holdTime">How long the animation should hold the position.</param>
        public void HoldOn(GameTime gameTime, TimeSpan holdTime, TimeSpan totalPlayedTimeOfLastAnimation)
        {
            // Holding implicitly starts playback, so it must be called only when the last frame is
            // meant to stay on screen.
            if (!IsPlaying)
                IsPlaying = true;

            // Time only counts while sitting on the last texture and not paused. On any earlier
            // frame this call does nothing.
            if (IsPlaying && this.FrameCounter + 1 == Spritesheet.Length && !Pause)
            {
                // The flag is set once the stored total reaches the requested span. Until then
                // every call adds more time.
                if (totalHoldTime >= holdTime)
                {
                    this.hasBeenHolded = true;
                }
                else
                {
                    frameTime += gameTime.ElapsedGameTime;
                    this.holdTime = frameTime;
                    // Adds the previous animation's duration, so holdTime is measured from that
                    // animation's start rather than from this hold.
                    this.totalHoldTime = this.holdTime + totalPlayedTimeOfLastAnimation;
                }
            }
        }
        #endregion
    }
}
