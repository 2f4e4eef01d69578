using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Analog.Data
{
    /// <summary>
    /// Provides Add() and Remove() methods of ValueList event arguments for clients.
    /// </summary>
    public class ListEventArgs : EventArgs
    {
		/// <summary>
        /// Creates an instance of ListEventArgs object.
        /// </summary>
		/// <param name="action">Add() or Remove() method.</param>
		/// <param name="index">Index for add/remove the value.</param>
		/// <param name="originalSender">Sender List.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ListEventArgs(string action, int index, object originalSender)
		{
			Action = action;
			Index = index.ToString();
			OriginalSender = originalSender;
		}

		/// <summary>
		/// Add() or Remove() method.
		/// </summary>
		public string Action;
		/// <summary>
		/// Index of the value, as a number in a string.
		/// </summary>
		public string Index;
		/// <summary>
		/// Sender List.
		/// </summary>
		public object OriginalSender;
    }
}
