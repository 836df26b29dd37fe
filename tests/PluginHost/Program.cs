namespace CloudCatcher.PluginHost
{
    /// <summary>
    /// Run by AppDomain.ExecuteAssembly only to become the domain's entry assembly.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
        }
    }
}
