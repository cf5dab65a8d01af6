// Stand-in for the store's purchase record: the boost is never bought here. Only a test's own
// call may set it.
public static class GameDataExample
{
    public static bool IsBoostPurchased { get; internal set; }
}
