namespace ENUM
{
    /// <summary>
    /// Engines. Every id from SwordEngine_1 up is a sword part whose set name follows the '_'; the
    /// craft list shows the ids below FocusedEngine.
    /// </summary>
    public enum EngineId
    {
        BasicEngine = 1,
        CopperEngine,
        SilverEngine,
        GoldEngine,
        PlatinumEngine,
        DiamondEngine,
        TantalizerEngine,
        FayanightEngine,
        BlackopalEngine,
        RedDiamondEngine,
        ObsidianEngine,
        CaliforniumEngine,
        SwordEngine_1,
        SwordEngine_2,
        SwordEngine_3,
        SwordEngine_4,
        SwordEngine_earth,
        FocusedEngine
    }
}
