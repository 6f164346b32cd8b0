namespace Talrelor.ACQUITY
{
    /// <summary>
    /// Who this driver is: the FLR detector's instrument type and help files.
    /// </summary>
    public static class Identity
    {
        public static IdentityInfo Info()
        {
            return new IdentityInfo("FLR", "ConsoleHelp", "FLRDetector");
        }
    }
}
