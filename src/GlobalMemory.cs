namespace GlobalParams
{
    public static class GlobalMemory
    {
        public static string AppStartFile;
        public static string AppData;
    }
}
