namespace sellano
{
    internal partial class Startup
    {
        private static bool initialized;
        
        internal static void Initialize() { }

        /// <summary>
        /// The shared start-up routine: runs Initialize once, however often it is called.
        /// </summary>
        internal static void EnsureInitialized()
        {
            if (!initialized)
            {
                initialized = true;
                Initialize();
            }
        }

        partial void OnCreated(Startup instance);
        
        /// <summary>
        /// Every new instance is handed to OnCreated before the constructor returns.
        /// </summary>
        public Startup() { OnCreated(this); }
        
        static Startup() { }
    }
}
