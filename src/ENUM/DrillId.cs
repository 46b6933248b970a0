namespace ENUM
{
    /// <summary>
    /// Drill heads. Every id from SwordDrill_1 up is a sword part whose set name follows the '_';
    /// the craft list shows the ids below FocusedDrill.
    /// </summary>
    public enum DrillId
    {
        BasicDrill = 1,
        CopperDrill,
        SilverDrill,
        GoldDrill,
        PlatinumDrill,
        DiamondDrill,
        TantalizerDrill,
        FayanightDrill,
        BlackopalDrill,
        RedDiamondDrill,
        ObsidianDrill,
        CaliforniumDrill,
        UraniumDrill,
        SwordDrill_1,
        SwordDrill_2,
        SwordDrill_3,
        SwordDrill_4,
        SwordDrill_earth,
        FocusedDrill
    }
}
