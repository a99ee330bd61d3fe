/*
 * Loads every game sound from OGG files and hands out SoundEffectInstance objects to play them,
 * all through static state. InitializeData must run first: it loads the files, then creates one
 * looping instance for each music track and a one-instance pool for each sound effect. Each effect
 * property reuses the first pooled instance that is not playing and grows the pool by one when all
 * are busy, so overlapping sounds can play at once. OnExit stops every instance and empties the
 * effect pools but keeps the loaded sounds and the music instances.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace SpaceshipDuel
{
    class SoundProviderOgg
    {
        #region Variables

        /// <summary>
        /// Loaded sound sources; each one's Effect is the SoundEffect that instances are made from.
        /// </summary>
        static OggSong sfxMusicTitle;
        static OggSong sfxMusicIngame;

        static OggSong sfxLaserPlayer1;
        static OggSong sfxLaserPlayer2;
        static OggSong sfxLaserEnemy;
        static OggSong sfxPlayershipHit;
        static OggSong sfxObjectHit;
        static OggSong sfxPlayershipExplosion;
        static OggSong sfxPlayershipTeleport;
        static OggSong sfxUpgradeCollected;
        static OggSong sfxEnemyExplosion;

        /// <summary>
        /// Single instances for the two music tracks; they are looped and not pooled, so every
        /// caller shares the same instance of each.
        /// </summary>
        static SoundEffectInstance siMusicTitle;
        static SoundEffectInstance siMusicIngame;

        /// <summary>
        /// Instance pools, one per effect; each starts with one entry and only grows, except that
        /// OnExit empties it.
        /// </summary>
        static List<SoundEffectInstance> siLaserPlayer1;
        static List<SoundEffectInstance> siLaserPlayer2;
        static List<SoundEffectInstance> siLaserEnemy;
        static List<SoundEffectInstance> siPlayershipHit;
        static List<SoundEffectInstance> siObjectHit;
        static List<SoundEffectInstance> siPlayershipExplosion;
        static List<SoundEffectInstance> siPlayershipTeleport;
        static List<SoundEffectInstance> siUpgradeCollected;
        static List<SoundEffectInstance> siEnemyExplosion;

        #endregion Variables

        #region Properties

        public static ContentManager Content { get; set; }

        /// <summary>
        /// Returns null until InitializeData has run.
        /// </summary>
        public static SoundEffectInstance SfxMusicTitle
        {
            get { return siMusicTitle; }
        }

        public static SoundEffectInstance SfxMusicIngame
        {
            get { return siMusicIngame; }
        }

        /// <summary>
        /// Scans the pool in order and returns the first instance whose state is not Playing, which
        /// covers a Paused instance as well as a Stopped one. If all are playing, a new instance is
        /// created, added to the pool and returned. Example: with two instances both playing, a
        /// third is created and the pool keeps three from then on. Before InitializeData the list
        /// is null and the loop throws.
        /// </summary>
        public static SoundEffectInstance SfxLaserPlayer1
        {
            get
            {
                for (int i = 0; i < siLaserPlayer1.Count; i++)
                {
                    if (siLaserPlayer1[i].State != SoundState.Playing)
                        return siLaserPlayer1[i];
                }

                return CreateNewSoundInstance(ref siLaserPlayer1, sfxLaserPlayer1.Effect);
            }
        }

        /// <summary>
        /// Same pool lookup as SfxLaserPlayer1, on player 2's laser pool.
        /// </summary>
        public static SoundEffectInstance SfxLaserPlayer2
        {
            get
            {
                for (int i = 0; i < siLaserPlayer2.Count; i++)
                {
                    if (siLaserPlayer2[i].State != SoundState.Playing)
                        return siLaserPlayer2[i];
                }

                return CreateNewSoundInstance(ref siLaserPlayer2, sfxLaserPlayer2.Effect);
            }
        }

        public static SoundEffectInstance SfxLaserEnemy
        {
            get
            {
                for (int i = 0; i < siLaserEnemy.Count; i++)
                {
                    if (siLaserEnemy[i].State != SoundState.Playing)
                        return siLaserEnemy[i];
                }

                return CreateNewSoundInstance(ref siLaserEnemy, sfxLaserEnemy.Effect);
            }
        }

        public static SoundEffectInstance SfxPlayershipHit
        {
            get
            {
                for (int i = 0; i < siPlayershipHit.Count; i++)
                {
                    if (siPlayershipHit[i].State != SoundState.Playing)
                        return siPlayershipHit[i];
                }

                return CreateNewSoundInstance(ref siPlayershipHit, sfxPlayershipHit.Effect);
            }
        }

        public static SoundEffectInstance SfxObjectHit
        {
            get
            {
                for (int i = 0; i < siObjectHit.Count; i++)
                {
                    if (siObjectHit[i].State != SoundState.Playing)
                        return siObjectHit[i];
                }

                return CreateNewSoundInstance(ref siObjectHit, sfxObjectHit.Effect);
            }
        }

        public static SoundEffectInstance SfxPlayershipExplosion
        {
            get
            {
                for (int i = 0; i < siPlayershipExplosion.Count; i++)
                {
                    if (siPlayershipExplosion[i].State != SoundState.Playing)
                        return siPlayershipExplosion[i];
                }

                return CreateNewSoundInstance(ref siPlayershipExplosion, sfxPlayershipExplosion.Effect);
            }
        }

        public static SoundEffectInstance SfxPlayershipTeleport
        {
            get
            {
                for (int i = 0; i < siPlayershipTeleport.Count; i++)
                {
                    if (siPlayershipTeleport[i].State != SoundState.Playing)
                        return siPlayershipTeleport[i];
                }

                return CreateNewSoundInstance(ref siPlayershipTeleport, sfxPlayershipTeleport.Effect);
            }
        }

        public static SoundEffectInstance SfxUpgradeCollected
        {
            get
            {
                for (int i = 0; i < siUpgradeCollected.Count; i++)
                {
                    if (siUpgradeCollected[i].State != SoundState.Playing)
                        return siUpgradeCollected[i];
                }

                return CreateNewSoundInstance(ref siUpgradeCollected, sfxUpgradeCollected.Effect);
            }
        }

        public static SoundEffectInstance SfxEnemyExplosion
        {
            get
            {
                for (int i = 0; i < siEnemyExplosion.Count; i++)
                {
                    if (siEnemyExplosion[i].State != SoundState.Playing)
                        return siEnemyExplosion[i];
                }

                return CreateNewSoundInstance(ref siEnemyExplosion, sfxEnemyExplosion.Effect);
            }
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// CreateSoundInstances reads the Effect of every loaded sound, so LoadSounds has to fill
        /// them first.
        /// </summary>
        public static void InitializeData()
        {
            LoadSounds();
            CreateSoundInstances();
        }

        /// <summary>
        /// Calling this before InitializeData throws, since siMusicTitle is still null. Afterwards
        /// the effect properties still work, because with empty pools they create fresh instances
        /// from the sounds that remain loaded.
        /// </summary>
        public static void OnExit()
        {
            siMusicTitle.Stop();
            siMusicIngame.Stop();

            foreach (SoundEffectInstance s in siLaserPlayer1)
                s.Stop();

            foreach (SoundEffectInstance s in siLaserPlayer2)
                s.Stop();

            foreach (SoundEffectInstance s in siLaserEnemy)
                s.Stop();

            foreach (SoundEffectInstance s in siPlayershipHit)
                s.Stop();

            foreach (SoundEffectInstance s in siObjectHit)
                s.Stop();

            foreach (SoundEffectInstance s in siPlayershipExplosion)
                s.Stop();

            foreach (SoundEffectInstance s in siPlayershipTeleport)
                s.Stop();

            foreach (SoundEffectInstance s in siUpgradeCollected)
                s.Stop();

            foreach (SoundEffectInstance s in siEnemyExplosion)
                s.Stop();

            // Clearing only drops the pools' references; the instances are stopped here but not
            // disposed.
            siLaserPlayer1.Clear();
            siLaserPlayer2.Clear();
            siLaserEnemy.Clear();
            siPlayershipHit.Clear();
            siObjectHit.Clear();
            siPlayershipExplosion.Clear();
            siPlayershipTeleport.Clear();
            siUpgradeCollected.Clear();
            siEnemyExplosion.Clear();
        }
        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Fills every sound field from relative paths written with backslash separators.
        /// </summary>
        private static void LoadSounds()
        {
            sfxMusicTitle = new OggSong(@".\Content\Sounds\172561__sampleuser__video-game-7.ogg");
            sfxMusicIngame = new OggSong(@".\Content\Sounds\Electronic_Senses_-_Blue_Plexiglasss.ogg");

            sfxLaserPlayer1 = new OggSong(@".\Content\Sounds\laser_shoot_player1.ogg");
            sfxLaserPlayer2 = new OggSong(@".\Content\Sounds\laser_shoot_player2.ogg");
            sfxLaserEnemy = new OggSong(@".\Content\Sounds\laser_shoot_enemy.ogg");
            sfxPlayershipHit = new OggSong(@".\Content\Sounds\hit2.ogg");
            sfxObjectHit = new OggSong(@".\Content\Sounds\hit.ogg");
            sfxPlayershipExplosion = new OggSong(@".\Content\Sounds\explosion.ogg");
            sfxPlayershipTeleport = new OggSong(@".\Content\Sounds\teleport.ogg");
            sfxUpgradeCollected = new OggSong(@".\Content\Sounds\pickup_upgrade.ogg");
            sfxEnemyExplosion = new OggSong(@".\Content\Sounds\explosion2.ogg");
        }

        /// <summary>
        /// Music volume is read from ConfigDataHelper only here, so a later change to the setting
        /// does not reach these two instances through this method.
        /// </summary>
        private static void CreateSoundInstances()
        {
            siMusicTitle = sfxMusicTitle.Effect.CreateInstance();
            siMusicTitle.Volume = ConfigDataHelper.MusicVolume;
            siMusicTitle.IsLooped = true;

            siMusicIngame = sfxMusicIngame.Effect.CreateInstance();
            siMusicIngame.Volume = ConfigDataHelper.MusicVolume;
            siMusicIngame.IsLooped = true;

            // Each pool is created fresh with one instance, so the first request for each sound
            // needs no new instance.
            siLaserPlayer1 = new List<SoundEffectInstance>();
            CreateNewSoundInstance(ref siLaserPlayer1, sfxLaserPlayer1.Effect);

            siLaserPlayer2 = new List<SoundEffectInstance>();
            CreateNewSoundInstance(ref siLaserPlayer2, sfxLaserPlayer2.Effect);

            siLaserEnemy = new List<SoundEffectInstance>();
            CreateNewSoundInstance(ref siLaserEnemy, sfxLaserEnemy.Effect);

            siPlayershipHit = new List<SoundEffectInstance>();
            CreateNewSoundInstance(ref siPlayershipHit, sfxPlayershipHit.Effect);

            siObjectHit = new List<SoundEffectInstance>();
            CreateNewSoundInstance(ref siObjectHit, sfxObjectHit.Effect);

            siPlayershipExplosion = new List<SoundEffectInstance>();
            CreateNewSoundInstance(ref siPlayershipExplosion, sfxPlayershipExplosion.Effect);

            siPlayershipTeleport = new List<SoundEffectInstance>();
            CreateNewSoundInstance(ref siPlayershipTeleport, sfxPlayershipTeleport.Effect);

            siUpgradeCollected = new List<SoundEffectInstance>();
            CreateNewSoundInstance(ref siUpgradeCollected, sfxUpgradeCollected.Effect);

            siEnemyExplosion = new List<SoundEffectInstance>();
            CreateNewSoundInstance(ref siEnemyExplosion, sfxEnemyExplosion.Effect);
        }

        /// <summary>
        /// Makes a non-looping instance, appends it to the given pool and returns it so the caller
        /// can play it at once. The volume is set only at creation, so instances made before
        /// SfxVolume changes keep the old value.
        /// </summary>
        private static SoundEffectInstance CreateNewSoundInstance(ref List<SoundEffectInstance> siList, SoundEffect sfx)
        {
            SoundEffectInstance siNew = sfx.CreateInstance();

            // The framework requires Volume to lie between 0 and 1, so an out-of-range setting
            // makes this assignment throw.
            siNew.Volume = ConfigDataHelper.SfxVolume;
            siNew.IsLooped = false;

            siList.Add(siNew);

            return siNew;
        }
        #endregion Private methods
    }
}
