namespace ENUM
{
    /// <summary>
    /// Miner types in ShopOfMiner's table order, speed rising; End closes the list.
    /// </summary>
    public enum MinerId
    {
        BasicMiner = 1,
        ESPminer,
        TaesolronixClass1,
        ObmemexClass1,
        SolronixClass1,
        ESPminerClass2,
        TaesolronixClass2,
        ObmemexClass2,
        SolronixClass2,
        ESPminerClass3,
        TaesolronixClass3,
        End
    }
}
