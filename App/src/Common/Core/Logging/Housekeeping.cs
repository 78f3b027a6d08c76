namespace Common.Core.Logging
{
    public static class Housekeeping
    {
        /// <summary>
        /// Closes the log file before the program ends.
        /// </summary>
        public static void StopLogging()
        {
            Logger.Close();
        }
    }
}
