/*
 * Defines the AD1941 part as a subclass of DSP1940 that reuses its deserialization, addressing and
 * resource members and adds a data-memory getter. It also replaces the context-click handler,
 * which may ask the user before calling DownloadProgram and sets DownloadComplete when that call
 * succeeds.
 */
using System;
using System.Windows.Forms ;
using System.Drawing ;
using System.ComponentModel;	
using System.Runtime.Serialization;	// for serialization of algorithm
using Analog.BaseLib.Cell;
using Analog.BaseLib.Channel;
using Analog.BaseLib.IC;
using Analog.BaseLib.Pin ;
using CustomControls ;
using DataLib ;
using FixIntLib ;
using FloatIntLib;
using Northwoods.Go ;
using EvviNex.Properties;
using EvviNex.Sigma1xx;

namespace EvviNex
{
	[Serializable]
	[ICSupport(KnownColor.Bisque, typeof(IDsp1940), 16L, 16L)]
	[Category("IC")]
	[PartNumber("AD1941")]
	
	public class DSP1941 : DSP1940 
	{
		#region Constructors
		public DSP1941() : base()
		{}
		// Called when deserializing a saved Cell with Binary or SOAP formatter
		public DSP1941(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion
			
		#region serializing routines

		/// <summary>
		/// To eliminate "System.Runtime.Serialization.SerializationException: Type is not resolved for member" errors on deserializing objects from a Remoting object store, serilized objects must be self-descibing.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// Writes nothing beyond what DSP1940 and BaseIC write.
			base.GetObjectData (info, context);
		}
		#endregion


		// Getters
		[Description("Available Hardware Data Memory"), Category("Hardware Resources")]
		public int AvailableDataMem
		{
			get
			{
				// Gives the same value as AvailableDataMemory, including any override of it.
				return AvailableDataMemory;
			}
			
		}

		#region right click over editor background

		public override bool OnContextClick( GoInputEventArgs evt, GoView view)
		{			
			// CompileError and DownloadError ask the user first and download only on Yes; any
			// other status, including NoError and DownloadComplete, downloads without asking.
			bool hardware = false ;

			switch(CompilationStatus)
			{
				case Status.CompileError:
					if( MessageBox.Show(Resources.MsgChipNotDwLoaded,
						Resources.CaptionKeyIC, MessageBoxButtons.YesNo,
						MessageBoxIcon.Question) == DialogResult.No )
						break ;

						hardware = true;

					break ;

				case Status.DownloadError:
					if( MessageBox.Show(Resources.MsgChipDwldError, 
						Resources.CaptionKeyIC, MessageBoxButtons.YesNo,
						MessageBoxIcon.Question) == DialogResult.No )
						break ;

						hardware = true;

					break ;
				default:

					hardware = true;
					break;
			}
            
			// Whatever the status, CompilationStatus becomes DownloadComplete only when
			// DownloadProgram returns true.
			if(hardware)
			{
				if(CompilationStatus == Status.NoError)
				{
					if(DownloadProgram())

						CompilationStatus = Status.DownloadComplete ;
			
				}
				else
					if(DownloadProgram())
					
						CompilationStatus = Status.DownloadComplete ;
			}

			// Returns false whether or not a download was attempted.
			return false;

		}

		#endregion

	}
}
