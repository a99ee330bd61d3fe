/*
 * Maps weapon and speed upgrade levels to fixed stat sets. A static constructor builds ten entries
 * of each kind once, before first use. The two lookup methods pick an entry with a switch on the
 * enum value and fall back to level 0 for any value not listed.
 */
namespace SpaceshipDuel
{
    public static class UpgradeHelper
    {
        /// <summary>
        /// Ten weapon tiers, one for each WeaponLevel value WL0..WL9.
        /// </summary>
        static WeaponLevelStats weaponLevelStats0;
        static WeaponLevelStats weaponLevelStats1;
        static WeaponLevelStats weaponLevelStats2;
        static WeaponLevelStats weaponLevelStats3;
        static WeaponLevelStats weaponLevelStats4;
        static WeaponLevelStats weaponLevelStats5;
        static WeaponLevelStats weaponLevelStats6;
        static WeaponLevelStats weaponLevelStats7;
        static WeaponLevelStats weaponLevelStats8;
        static WeaponLevelStats weaponLevelStats9;

        /// <summary>
        /// Ten speed tiers, one for each SpeedLevel value SL0..SL9.
        /// </summary>
        static SpeedLevelStats speedLevelStats0;
        static SpeedLevelStats speedLevelStats1;
        static SpeedLevelStats speedLevelStats2;
        static SpeedLevelStats speedLevelStats3;
        static SpeedLevelStats speedLevelStats4;
        static SpeedLevelStats speedLevelStats5;
        static SpeedLevelStats speedLevelStats6;
        static SpeedLevelStats speedLevelStats7;
        static SpeedLevelStats speedLevelStats8;
        static SpeedLevelStats speedLevelStats9;

        /// <summary>
        /// Runs once before the first access to the class, so the lookups never see unset fields.
        /// </summary>
        static UpgradeHelper()
        {
            // From level to level, bulletSpeed rises by 1 and nextBulletInterval falls by 0.02,
            // from 0.25 at level 0 to 0.07 at level 9. maxBulletDistance rises by 300 up to level
            // 8 (2900) and then by 600 to 3500. maxBulletCount grows unevenly from 10 to 360.
            weaponLevelStats0 = new WeaponLevelStats() { bulletSpeed = 1, maxBulletCount = 10, maxBulletDistance = 500, nextBulletInterval = 0.25f };
            weaponLevelStats1 = new WeaponLevelStats() { bulletSpeed = 2, maxBulletCount = 15, maxBulletDistance = 800, nextBulletInterval = 0.23f };
            weaponLevelStats2 = new WeaponLevelStats() { bulletSpeed = 3, maxBulletCount = 20, maxBulletDistance = 1100, nextBulletInterval = 0.21f };
            weaponLevelStats3 = new WeaponLevelStats() { bulletSpeed = 4, maxBulletCount = 30, maxBulletDistance = 1400, nextBulletInterval = 0.19f };
            weaponLevelStats4 = new WeaponLevelStats() { bulletSpeed = 5, maxBulletCount = 50, maxBulletDistance = 1700, nextBulletInterval = 0.17f };
            // Level 5's distance of 2000 and interval of 0.15 equal the values Turret uses for its
            // own shots.
            weaponLevelStats5 = new WeaponLevelStats() { bulletSpeed = 6, maxBulletCount = 75, maxBulletDistance = 2000, nextBulletInterval = 0.15f };
            weaponLevelStats6 = new WeaponLevelStats() { bulletSpeed = 7, maxBulletCount = 100, maxBulletDistance = 2300, nextBulletInterval = 0.13f };
            weaponLevelStats7 = new WeaponLevelStats() { bulletSpeed = 8, maxBulletCount = 150, maxBulletDistance = 2600, nextBulletInterval = 0.11f };
            weaponLevelStats8 = new WeaponLevelStats() { bulletSpeed = 9, maxBulletCount = 180, maxBulletDistance = 2900, nextBulletInterval = 0.09f };
            weaponLevelStats9 = new WeaponLevelStats() { bulletSpeed = 10, maxBulletCount = 360, maxBulletDistance = 3500, nextBulletInterval = 0.07f };

            // Each level adds 0.002 to rotate_speed and 0.6 to speed, going from 0.015 and 4.5 at
            // level 0 to 0.033 and 9.9 at level 9.
            speedLevelStats0 = new SpeedLevelStats() { rotate_speed = 0.015f, speed = 4.5f };
            speedLevelStats1 = new SpeedLevelStats() { rotate_speed = 0.017f, speed = 5.1f };
            speedLevelStats2 = new SpeedLevelStats() { rotate_speed = 0.019f, speed = 5.7f };
            speedLevelStats3 = new SpeedLevelStats() { rotate_speed = 0.021f, speed = 6.3f };
            speedLevelStats4 = new SpeedLevelStats() { rotate_speed = 0.023f, speed = 6.9f };
            speedLevelStats5 = new SpeedLevelStats() { rotate_speed = 0.025f, speed = 7.5f };
            speedLevelStats6 = new SpeedLevelStats() { rotate_speed = 0.027f, speed = 8.1f };
            speedLevelStats7 = new SpeedLevelStats() { rotate_speed = 0.029f, speed = 8.7f };
            speedLevelStats8 = new SpeedLevelStats() { rotate_speed = 0.031f, speed = 9.3f };
            speedLevelStats9 = new SpeedLevelStats() { rotate_speed = 0.033f, speed = 9.9f };
        }

        /// <summary>
        /// Returns the stored entry for wl. An enum value outside WL0..WL9, such as a cast integer,
        /// gets level 0's stats rather than an error.
        /// </summary>
        public static WeaponLevelStats GetWeaponLevelStats(WeaponLevel wl)
        {
            switch (wl)
            {
                case WeaponLevel.WL0: return weaponLevelStats0;
                case WeaponLevel.WL1: return weaponLevelStats1;
                case WeaponLevel.WL2: return weaponLevelStats2;
                case WeaponLevel.WL3: return weaponLevelStats3;
                case WeaponLevel.WL4: return weaponLevelStats4;
                case WeaponLevel.WL5: return weaponLevelStats5;
                case WeaponLevel.WL6: return weaponLevelStats6;
                case WeaponLevel.WL7: return weaponLevelStats7;
                case WeaponLevel.WL8: return weaponLevelStats8;
                case WeaponLevel.WL9: return weaponLevelStats9;
                default: return weaponLevelStats0;
            }
        }

        /// <summary>
        /// Same lookup for speed. Any value outside SL0..SL9 falls back to level 0's rotate_speed
        /// of 0.015 and speed of 4.5.
        /// </summary>
        public static SpeedLevelStats GetSpeedLevelStats(SpeedLevel wl)
        {
            switch (wl)
            {
                case SpeedLevel.SL0: return speedLevelStats0;
                case SpeedLevel.SL1: return speedLevelStats1;
                case SpeedLevel.SL2: return speedLevelStats2;
                case SpeedLevel.SL3: return speedLevelStats3;
                case SpeedLevel.SL4: return speedLevelStats4;
                case SpeedLevel.SL5: return speedLevelStats5;
                case SpeedLevel.SL6: return speedLevelStats6;
                case SpeedLevel.SL7: return speedLevelStats7;
                case SpeedLevel.SL8: return speedLevelStats8;
                case SpeedLevel.SL9: return speedLevelStats9;
                default: return speedLevelStats0;
            }
        }
    }
}
