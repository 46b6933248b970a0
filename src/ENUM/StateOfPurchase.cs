namespace ENUM
{
    /// <summary>
    /// Purchase state of a shop item. Lock is the zero value, so a table entry never set reads as
    /// locked.
    /// </summary>
    public enum StateOfPurchase
    {
        Lock,
        Unlock,
        Have
    }
}
