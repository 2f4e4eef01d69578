using System.Windows.Forms;
using System;
using mDataTypes = Analog.DataTypes;
using mBaseLib = Analog.BaseLib;
using mDataOps = Analog.Data.Ops;
using mInterface = Analog.BaseLib.Interface;
using mLibConsts = Analog.LibConsts;
using mIC = Analog.BaseLib.IC;
using mOps = Analog.Data.Ops;

namespace Analog {
	namespace BaseLib {
			namespace IC {
				/// <summary>
				/// Pairs a name with a data array and a byte array, each held in its own private
				/// field.
				/// </summary>
				public class PackageReturn {
					private Array returndata;
					private Array returnBytes;
					private string name;

					public Array ReturnData {
						get {return null;}
						set {}
					}
					public Array ReturnBytes {
						get {return null;}
						set {}
					}
					public string Name {
						get {return null;}
						set {}
					}

					public PackageReturn() {}

					public PackageReturn(string name, Array data) {}
				}
			}
		}
	}
