namespace ENUM
{
    /// <summary>
    /// Minerals by table index; saves, tables and loops from 1 to 26 use the numbers. Coltan,
    /// Painite, RedDiamond, Dirt_10 and eergium are second names of the same values.
    /// </summary>
    public enum MineralId
    {
        None = 0,
        Coal = 1,
        Copper,
        Silver,
        Gold,
        Platinum,
        Diamond,
        Tantalizer,
        FayaNite,
        BlackOpal,
        RubyDiamond,
        Obsidian,
        Californium,
        Uranium238,
        Uranium235,
        Uranium234,
        Plutonium1,
        Plutonium2,
        Plutonium3,
        Polonium1,
        Polonium2,
        Polonium3,
        Ainsitanium1,
        Ainsitanium2,
        Ainsitanium3,
        Viberanum = 25,
        Unobtainium = 26,

        Coltan = Tantalizer,
        Painite = FayaNite,
        RedDiamond = RubyDiamond,
        Dirt_10 = Coal,
        eergium = Unobtainium
    }
}
