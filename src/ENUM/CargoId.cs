namespace ENUM
{
    /// <summary>
    /// Cargo holds by table index; only 1 to 11 have a capacity in ShopOfCargo.
    /// </summary>
    public enum CargoId
    {
        BasicCargo = 1,
        CopperCargo,
        SilverCargo,
        GoldCargo,
        PlatinumCargo,
        DiamondCargo,
        TantalizerCargo,
        FayanightCargo,
        BlackopalCargo,
        RedDiamondCargo,
        ObsidianCargo
    }
}
