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
        /// Shows message (and subMessage on the next line, when given) in a message box with
        /// caption, with the exclamation icon when exclamation is set.
        /// </summary>
        private static void Show(string message, string subMessage, bool exclamation, string caption)
        {
            string text = subMessage == null ? message : message + Environment.NewLine + subMessage;
            MessageBox.Show(text, caption, MessageBoxButtons.OK, exclamation ? MessageBoxIcon.Exclamation : MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows the specified message while deployment
        /// </summary>
        /// <param name="message"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugRelease(string message)
        {
            Show(message, null, false, "");
        }
        /// <summary>
        /// Shows the specified message while deployment
        /// </summary>
        /// <param name="message"/>
        /// <param name="exclamation"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugRelease(string message, bool exclamation)
        {
            Show(message, null, exclamation, "");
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
            Show(message, null, exclamation, caption);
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
            Show(message, subMessage, exclamation, caption);
        }

        /// <summary>
        /// Shows the specified message while deployment
        /// </summary>
        /// <param name="ex"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugRelease(Exception ex)
        {
            Show(ex.Message, ex.GetType().FullName, true, "");
        }

        /// <summary>
        /// Shows the specified message and exception while deployment
        /// </summary>
        /// <param name="message"/>
        /// <param name="ex"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugRelease(String message, Exception ex)
        {
            Show(message, ex.Message, true, "");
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
            Show(message, ex.Message, exclamation, caption);
        }
        /// <summary>
        /// Shows the message in debug mode
        /// </summary>
        /// <param name="message"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugOnly(string message)
        {
#if DEBUG
            Show(message, null, false, "");
#endif
        }
        /// <summary>
        /// Shows the message in debug mode
        /// </summary>
        /// <param name="ex"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugOnly(Exception ex)
        {
#if DEBUG
            Show(ex.Message, ex.GetType().FullName, true, "");
#endif
        }
        /// <summary>
        /// Shows the message in debug mode
        /// </summary>
        /// <param name="message"/>
        /// <param name="ex"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugOnly(String message, Exception ex)
        {
#if DEBUG
            Show(message, ex.Message, true, "");
#endif
        }
    }
}
