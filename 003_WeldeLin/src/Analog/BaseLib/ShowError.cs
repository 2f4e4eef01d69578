using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Analog.BaseLib
{
    /// <summary>
    /// Summary description for ShowError.
    /// </summary>
    public class ShowError
    {
        /// <summary>
        /// Shows the specified message while deployment
        /// </summary>
        /// <param name="message"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugRelease(string message)
        {
        }
        /// <summary>
        /// Shows the specified message while deployment
        /// </summary>
        /// <param name="message"/>
        /// <param name="exclamation"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugRelease(string message, bool exclamation)
        {
        }

        /// <summary>
        /// Shows the specified message while deployment
        /// </summary>
        /// <param name="message"/>
        /// <param name="exclamation"/>
        /// <param name="caption"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugRelease(String message, Boolean exclamation, String caption)
        {
        }

        /// <summary>
        /// Shows the specified message while deployment
        /// </summary>
        /// <param name="message"/>
        /// <param name="subMessage"/>
        /// <param name="exclamation"/>
        /// <param name="caption"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugRelease(String message, String subMessage, Boolean exclamation, String caption)
        {
        }

        /// <summary>
        /// Shows the specified message while deployment
        /// </summary>
        /// <param name="ex"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugRelease(Exception ex)
        {
        }

        /// <summary>
        /// Shows the specified message and exception while deployment
        /// </summary>
        /// <param name="message"/>
        /// <param name="ex"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugRelease(String message, Exception ex)
        {
        }
        /// <summary>
        /// Shows the specified message and exception while deployment
        /// </summary>
        /// <param name="message"/>
        /// <param name="ex"/>
        /// <param name="exclamation"/>
        /// <param name="caption"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugRelease(String message, Exception ex, Boolean exclamation, String caption)
        {
        }
        /// <summary>
        /// Shows the message in debug mode
        /// </summary>
        /// <param name="message"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugOnly(string message)
        {
        }
        /// <summary>
        /// Shows the message in debug mode
        /// </summary>
        /// <param name="ex"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugOnly(Exception ex)
        {
        }
        /// <summary>
        /// Shows the message in debug mode
        /// </summary>
        /// <param name="message"/>
        /// <param name="ex"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugOnly(String message, Exception ex)
        {
        }
    }
}
