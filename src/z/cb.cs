using System.Runtime.CompilerServices;

namespace z
{
    internal partial class cb
    {
        private static bool initialized;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize() { }

        /// <summary>
        /// The shared start-up routine: runs Initialize once, however often it is called.
        /// </summary>
        internal static void ddt()
        {
            if (!initialized)
            {
                initialized = true;
                Initialize();
            }
        }

        partial void ddu(cb instance);
        
        /// <summary>
        /// Every new instance is handed to ddu before the constructor returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public cb() { ddu(this); }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        static cb() { }
    }
}
