using System.Runtime.CompilerServices;

namespace z
{
    internal partial class cb
    {
        private static bool initialized;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize() { }
        
        /// <summary>
        /// Every new instance is handed to ddu before the constructor returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public cb() { ddu(this); }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        static cb() { }
    }
}
