namespace ENUM
{
    /// <summary>
    /// Fans. Every id from SwordFan_1 up is a sword part whose set name follows the '_'; the craft
    /// list shows the ids below FocusedFan.
    /// </summary>
    public enum FanId
    {
        BasicFan = 1,
        CopperFan,
        SilverFan,
        GoldFan,
        PlatinumFan,
        DiamondFan,
        TantalizerFan,
        FayanightFan,
        BlackopalFan,
        RedDiamondFan,
        ObsidianFan,
        CaliforniumFan,
        UraniumFan,
        SwordFan_1,
        SwordFan_2,
        SwordFan_3,
        SwordFan_4,
        SwordFan_earth,
        FocusedFan
    }
}
