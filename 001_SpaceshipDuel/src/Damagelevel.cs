/*
 * Four damage levels, level0 to level3, with underlying values 0 to 3.
 */
namespace SpaceshipDuel
{
    public enum Damagelevel
    {
        level0,
        level1,
        level2,
        level3
    }
}
