namespace ENUM
{
    /// <summary>
    /// UFO shop gadgets; value i is row i of UFOShop's table and index i of UFOShop.stuffs.
    /// </summary>
    public enum UFO_Stuff
    {
        Amplifier = 0,
        Timemachine = 1,
        ChestDetector = 2,
        MineralChanger = 3,
        MoneyCollector = 4,
        AmplifierOfDrillBoundary = 5,
        TradeLicense = 6,
        ArtificialIntelligence = 7
    }
}
