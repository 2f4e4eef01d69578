/*
 * Carries a named result as two arrays, data and bytes, which callers read and replace through its
 * properties.
 */
using System.Windows.Forms;
using System;
using mBaseLib = Analog.BaseLib;
using mIC = Analog.BaseLib.IC;

namespace Analog {
	namespace BaseLib {
			namespace IC {
				public class PackageReturn {
					private Array returndata;
					private Array returnBytes;
					private string name;

					public Array ReturnData {
						get {return returndata;}
						set {returndata = value;}
					}
					public Array ReturnBytes {
						get {return returnBytes;}
						set {returnBytes = value;}
					}
					public string Name {
						get {return name;}
						set {name = value;}
					}

					public PackageReturn() {}

					/// <summary>
					/// Fills the name and data only; ReturnBytes stays null until set.
					/// </summary>
					public PackageReturn(string name, Array data) {
						this.name = name;
						returndata = data;
					}
				}
			}
		}
	}
