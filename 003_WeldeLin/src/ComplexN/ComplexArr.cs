using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Analog.ComplexN
{
/// <summary>
/// <para>
/// ComplexArr Class. This class models an array of Complex Numbers
/// It is used by the dfft, ddft, and zt.
/// The complex array Type is returned by the
/// static property type and the size by the property Size </para>
/// <para>
/// Also since the dft and fft need an array of frequencies we have one
/// of these now for you. The frequency array is returned by
/// the property wArray.
/// </para>
/// </summary>
[Serializable()]
public class ComplexArr : IEnumerable
{
	/// <summary>
	/// Each operator below refreshes abscArr for every element it writes, keeping it in step with
	/// cArr.
	/// </summary>
	wArray wArr;				//!< array of frequencies.
	Complex[] cArr;				//!< complex array can not be retrieved by class.
	double[] abscArr;			//!< abs cArr's can not be retrieved by class. use AbsArr which is this but read-only
	double[] refabscArr;		//!< keeps track of ComplexArr this has to do with the VectorFigure class in Figures.

/// <summary>
/// ComplexArr Constructor
/// <para>Gives an array of zero Complex Samples which is the size of the frequency array.</para>
/// </summary>
[DescriptionAttribute("Constructor that takes a vector size and a sampling frequency")]
public ComplexArr()
	{
		// The arrays have wArr.Size + 1 entries so that indices 0 through Size, inclusive, are all
		// filled.
		wArr = new wArray();
		cArr = new Complex[wArr.Size + 1];
		abscArr = new double[wArr.Size + 1];
		for (int i=0;i<= wArr.Size;i++)
		{
			cArr[i] = new Complex(0,0);
			abscArr[i] = 0;
		}
	}
	static DataFormats.Format format;
	/// <summary>
	/// The clipboard format is registered under the type's full name, so the same name always maps
	/// to the same format.
	/// </summary>
	static ComplexArr()
	{
		format = DataFormats.GetFormat(ComplexArr.type.FullName);
	}

	public static DataFormats.Format Format
	{
		get {return format;}
	}
/// <summary>
/// ComplexArr Constructor
/// <para> User can create an z = e^(j w n) signal for use be a delay filter,
/// FIR filter or Correlator.</para>
/// </summary>
[DescriptionAttribute("Constructor that generates z (e^(jwn)) where n is the power and should be always negative")]
public ComplexArr(wArray war, double n)
	{
		// A copy of war is taken, so later changes to the caller's wArray do not reach this
		// object.
		wArr = new wArray(war);
		cArr = new Complex[wArr.Size + 1];
		abscArr = new double[wArr.Size + 1];
		
		for (int i = 0; i <= wArr.Size; i++)
		{
			// The angle uses the grid's frequency over the sampling rate. For n = -1, the element at
			// fs/4 has angle pi/2, which gives 0+1j. Every element has magnitude 1, up to rounding.
			cArr[i] = new Complex(Math.Cos(2.0*Math.PI*wArr.Frequencies[i]/Analog.ComplexN.wArray.DefaultSampleRate*(-n)),Math.Sin(2.0*Math.PI*wArr.Frequencies[i]/Analog.ComplexN.wArray.DefaultSampleRate*(-n)));
			abscArr[i] = cArr[i].Abs();
		}
	}
/// <summary>
/// ComplexArr static read-only type property
/// <para> The class typeof(ComplexArr) of the ComplexN assembly </para>
/// </summary>
[DescriptionAttribute("Returns the class Type (this is used for copying data to the clipboard when dragging this object)")]
	static public Type type{get{return typeof(ComplexArr);}}

/// <summary>
/// ComplexArr read-only wArray property.
/// </summary>
[DescriptionAttribute("Returns the Frequency array (w)")]
	public double[] wArray{get{return wArr.Frequencies;}}

/// <summary>
/// ComplexArr read-only cArray property.
/// </summary>
[DescriptionAttribute("Returns the Complex Array (cArr)")]
	public Complex[] cArray{get {return cArr;}}

/// <summary>
/// ComplexArr Re property: the real parts. Setting it keeps the imaginary parts of the elements
/// it covers.
/// </summary>
[DescriptionAttribute("Real parts of the Complex array (cArr)")]
	public double[] Re
	{
		get
		{
			double[] re = new double[Size];
			for (int i = 0; i < Size; i++)
				re[i] = cArr[i].Real;
			return re;
		}
		set
		{
			for (int i = 0; i < Size && i < value.Length; i++)
			{
				cArr[i] = new Complex(value[i], cArr[i].Imaginary);
				abscArr[i] = cArr[i].Abs();
			}
		}
	}

/// <summary>
/// ComplexArr Im property: the imaginary parts. Setting it keeps the real parts of the elements
/// it covers.
/// </summary>
[DescriptionAttribute("Imaginary parts of the Complex array (cArr)")]
	public double[] Im
	{
		get
		{
			double[] im = new double[Size];
			for (int i = 0; i < Size; i++)
				im[i] = cArr[i].Imaginary;
			return im;
		}
		set
		{
			for (int i = 0; i < Size && i < value.Length; i++)
			{
				cArr[i] = new Complex(cArr[i].Real, value[i]);
				abscArr[i] = cArr[i].Abs();
			}
		}
	}

/// <summary>
/// ComplexArr read-only Size property.
/// </summary>
[DescriptionAttribute("Returns the size of the Complex array (cArr)")]
	public int Size{get{return cArr.Length;}}

/// <summary>
/// Binary + operator
/// <para>
/// Makes a new ComplexArr by adding each complex element of two ComplexArrs
/// together.
/// </param>
/// <param name="arg1"> Plus arrays 1st index</param>
/// <param name="arg2"> Plus arrays 2nd index</param>
/// <returns> Complex </returns>
[DescriptionAttribute("Overloaded binary + operator (Complex,Complex) (must be vectors of the same size)")]
	public static ComplexArr operator + (ComplexArr arg1, ComplexArr arg2)
	{
		// The result takes arg1's frequency array and size, while the loop runs over arg1 and
		// reads arg2 at the same indices. arg2 must therefore be at least arg1's length.
		ComplexArr carr = new ComplexArr(arg1.wArr, 0);
		for(int i = 0; i < arg1.Size;i++)
		{
			carr.cArr[i] = arg1.cArr[i] + arg2.cArr[i];
			carr.abscArr[i] = carr.cArr[i].Abs();
		}
		return carr;
	}

/// <summary>
/// Binary + operator
/// <para>
/// Returns a complex array which is the complex addition of each complex element
/// in a complex array with a double signal.
/// </param>
/// <param name="arg1"> double signal</param>
/// <param name="arg2"> ComplexArr</param>
/// <returns> ComplexArr </returns>
[DescriptionAttribute("Overloaded binary + operator (double,Complex)")]
	public static ComplexArr operator + (double arg1, ComplexArr arg2)
	{
		ComplexArr carr = new ComplexArr(arg2.wArr, 0);
		for(int i = 0; i < arg2.Size;i++)
		{
			carr.cArr[i] = new Complex(arg1,0) + arg2.cArr[i];
			carr.abscArr[i] = carr.cArr[i].Abs();
		}
		return carr;
	}
/// <summary>
/// Binary + operator
/// <para>
/// Returns a complex array which is the complex addition of each complex element
/// in a complex array with a double signal.
/// </param>
/// <param name="arg1"> ComplexArr </param>
/// <param name="arg2"> double signal</param>
/// <returns> ComplexArr</returns>
[DescriptionAttribute("Overloaded binary + operator (Complex,double)")]
	public static ComplexArr operator + (ComplexArr arg2, double arg1)
	{
		ComplexArr carr = new ComplexArr(arg2.wArr, 0);
		for(int i = 0; i < arg2.Size;i++)
		{
			carr.cArr[i] = new Complex(arg1,0) + arg2.cArr[i];
			carr.abscArr[i] = carr.cArr[i].Abs();
		}
		return carr;
	}

/// <summary>
/// Binary - operator
/// <para>
/// Makes a new ComplexArr by subtracting each complex element of two ComplexArrs
/// together.
/// </param>
/// <param name="arg1"> Minus arrays 1st index</param>
/// <param name="arg2"> Minus arrays 2nd index</param>
/// <returns> ComplexArr </returns>
[DescriptionAttribute("Overloaded binary - operator (Complex,Complex) (must be vectors of the same size)")]
	public static ComplexArr operator - (ComplexArr arg1, ComplexArr arg2)
	{
		ComplexArr carr = new ComplexArr(arg2.wArr, 0);
		// The loop length here comes from arg2, not from arg1.
		for(int i = 0; i < arg2.Size;i++)
		{
			carr.cArr[i] = arg1.cArr[i] - arg2.cArr[i];
			carr.abscArr[i] = carr.cArr[i].Abs();
		}
		return carr;
	}

/// <summary>
/// Binary - operator
/// <para>
/// Returns a complex array which is the complex subtraction of each complex element
/// in a complex array with a double signal.
/// </param>
/// <param name="arg1"> double signal</param>
/// <param name="arg2"> ComplexArr</param>
/// <returns> ComplexArr </returns>
[DescriptionAttribute("Overloaded binary - operator (double,Complex)")]
	public static ComplexArr operator - (double arg1, ComplexArr arg2)
	{
		ComplexArr carr = new ComplexArr(arg2.wArr, 0);
		for(int i = 0; i < arg2.Size;i++)
		{
			// This computes scalar minus element. The (ComplexArr, double) form below computes
			// element minus scalar.
			carr.cArr[i] = new Complex(arg1,0) - arg2.cArr[i];
			carr.abscArr[i] = carr.cArr[i].Abs();
		}
		return carr;
	}

/// <summary>
/// Binary - operator
/// <para>
/// Returns a complex array which is the complex subtraction of each complex element
/// in a complex array with a double signal.
/// </param>
/// <param name="arg1"> ComplexArr </param>
/// <param name="arg2"> double signal</param>
/// <returns> ComplexArr</returns>
[DescriptionAttribute("Overloaded binary - operator (Complex,double)")]
	public static ComplexArr operator - (ComplexArr arg2, double arg1)
	{
		ComplexArr carr = new ComplexArr(arg2.wArr, 0);
		for(int i = 0; i < arg2.Size;i++)
		{
			carr.cArr[i] = arg2.cArr[i] - new Complex(arg1,0);
			carr.abscArr[i] = carr.cArr[i].Abs();
		}
		return carr;
	}

/// <summary>
/// Binary * operator
/// <para>
/// Makes a new ComplexArr by multiplying each complex element of two ComplexArrs
/// together.
/// </param>
/// <param name="arg1"> Mulltiply arrays 1st index</param>
/// <param name="arg2"> Multiply arrays 2nd index</param>
/// <returns> ComplexArr </returns>
[DescriptionAttribute("Overloaded binary * operator (Complex,Complex) (must be vectors of the same size)")]
	public static ComplexArr operator * (ComplexArr arg2, ComplexArr arg1)
	{
		ComplexArr carr = new ComplexArr(arg1.wArr, 0);
		for(int i = 0; i < arg1.Size;i++)
		{
			carr.cArr[i] = arg2.cArr[i] * arg1.cArr[i];
			carr.abscArr[i] = carr.cArr[i].Abs();
		}
		return carr;
	}

/// <summary>
/// Binary * operator
/// <para>
/// Returns a complex array which is the complex multiplication of each complex element
/// in a complex array with a double signal.
/// </param>
/// <param name="arg1"> double signal</param>
/// <param name="arg2"> ComplexArr</param>
/// <returns> ComplexArr </returns>
[DescriptionAttribute("Overloaded binary * operator (double,Complex)")]
	public static ComplexArr operator * (double arg2, ComplexArr arg1)
	{
		ComplexArr carr = new ComplexArr(arg1.wArr, 0);
		for(int i = 0; i < arg1.Size;i++)
		{
			carr.cArr[i] = arg2 * arg1.cArr[i];
			carr.abscArr[i] = carr.cArr[i].Abs();
		}
		return carr;
	}

/// <summary>
/// Binary * operator
/// <para>
/// Returns a complex array which is the complex multiplication of each complex element
/// in a complex array with a double signal.
/// </param>
/// <param name="arg1"> ComplexArr </param>
/// <param name="arg2"> double signal</param>
/// <returns> ComplexArr</returns>
[DescriptionAttribute("Overloaded binary * operator (Complex,double)")]
	public static ComplexArr operator * (ComplexArr arg1, double arg2)
	{
		ComplexArr carr = new ComplexArr(arg1.wArr, 0);
		for(int i = 0; i < arg1.Size;i++)
		{
			carr.cArr[i] = arg1.cArr[i] * arg2;
			carr.abscArr[i] = carr.cArr[i].Abs();
		}
		return carr;
	}

/// <summary>
/// Binary / operator
/// <para>
/// Makes a new ComplexArr by dividing each complex element of two ComplexArrs
/// together.
/// </param>
/// <param name="arg1"> Divide arrays 1st index</param>
/// <param name="arg2"> Divide arrays 2nd index</param>
/// <returns> ComplexArr </returns>
[DescriptionAttribute("Overloaded binary / operator (Complex,Complex) (must be vectors of the same size)")]
	public static ComplexArr operator / (ComplexArr arg2, ComplexArr arg1)
	{
		ComplexArr carr = new ComplexArr(arg1.wArr, 0);
		for(int i = 0; i < arg1.Size;i++)
		{
			// Each element is divided by the matching element of arg1. A zero element gives NaN or
			// Infinity parts, not an exception.
			carr.cArr[i] = arg2.cArr[i] / arg1.cArr[i];
			carr.abscArr[i] = carr.cArr[i].Abs();
		}
		return carr;
	}

/// <summary>
/// Binary / operator
/// <para>
/// Returns a complex array which is the complex division of each complex element
/// in a complex array with a double signal.
/// </param>
/// <param name="arg1"> double signal</param>
/// <param name="arg2"> ComplexArr</param>
/// <returns> ComplexArr </returns>
[DescriptionAttribute("Overloaded binary / operator (double,Complex)")]
	public static ComplexArr operator / (double arg2, ComplexArr arg1)
	{
		ComplexArr carr = new ComplexArr(arg1.wArr, 0);
		for(int i = 0; i < arg1.Size;i++)
		{
			// Each element becomes arg2 / element, so zero elements give NaN or Infinity parts.
			carr.cArr[i] = arg2 / arg1.cArr[i];
			carr.abscArr[i] = carr.cArr[i].Abs();
		}
		return carr;
	}

/// <summary>
/// Binary / operator
/// <para>
/// Returns a complex array which is the complex division of each complex element
/// in a complex array with a double signal.
/// </param>
/// <param name="arg1"> ComplexArr </param>
/// <param name="arg2"> double signal</param>
/// <returns> ComplexArr </returns>
[DescriptionAttribute("Overloaded binary / operator (Complex,double)")]
	public static ComplexArr operator / (ComplexArr arg1, double arg2)
	{
		ComplexArr carr = new ComplexArr(arg1.wArr, 0);
		for(int i = 0; i < arg1.Size;i++)
		{
			carr.cArr[i] = arg1.cArr[i] / arg2;
			carr.abscArr[i] = carr.cArr[i].Abs();
		}
		return carr;
	}

	

/// <summary>
/// Binary ^ operator
/// <para>
/// Returns a complex array which is the complex exponentiation of each complex element
/// in a complex array with a double signal.
/// Please use with caution this function bends but does not break... also
/// it works only with integers
/// </param>
/// <param name="arg1"> ComplexArr </param>
/// <param name="arg2"> double signal</param>
/// <returns> ComplexArr</returns>
[DescriptionAttribute("Overloaded binary ^ operator (Complex, double)")]
public static ComplexArr operator ^ (ComplexArr arg1, double arg2)
{
	ComplexArr carr = new ComplexArr(arg1.wArr, 0);
	for(int i = 0; i < arg1.Size;i++)
	{
		// Each element is raised with Complex's ^, which uses repeated multiplication.
		carr.cArr[i] = arg1.cArr[i] ^ arg2;
		carr.abscArr[i] = carr.cArr[i].Abs();
	}
	return carr;
}

/// <summary>
/// ComplexArr public read-only z property.
/// <para>
/// Returns a complex array which is equal to 1 + 0j. Used by the z-transform
/// to generate z^n. Also used by the Correlator.
/// </para>
/// </summary>
[DescriptionAttribute("z transform variable ")]
public static ComplexArr z
{
	get
	{
		// Only cArr is set to 1+0j here, and abscArr keeps the constructor's zeros. AbsArray still
		// reports 1 because it recomputes from cArr.
		ComplexArr carray = new ComplexArr();
		for (int i = 0; i < carray.Size; i++)
			carray.cArr[i] = new Complex(1,0);
		return carray;
	}
}

/// <summary>
/// ComplexArr public read-only AbsArray
/// <para>
/// Creates an absolute value signal on the fly from the complex array
/// </para>
/// Double property:
/// double ComplexArr.AbsArray()
/// </summary>
[DescriptionAttribute("Creates an array of absolute value of the complex numbers in this array")]
	public  double[] AbsArray
	{
		get
		{
			// A new array is built on every call, so callers may modify it without affecting this
			// object.
			double[] abscArr = new double[Size];
			for (int i = 0; i < Size; i++)
			{
				abscArr[i] = cArr[i].Abs();
			}
			return abscArr;
		}
	}

/// <summary>
/// ComplexArr public Value property. Not used, but should
/// provide backward compadibility for 2.0
/// </summary>

public ComplexArr Value
	{
		// Value returns this same instance, and the setter ignores whatever is assigned.
		get{return this;}
		set{}
	}


/// <summary>
/// IEnumerator interface method. Enumerates the complex elements of this array.
/// </summary>
/// <returns> IEnumerator</returns>
public IEnumerator GetEnumerator()
{
	// Complex is a struct, so the enumerator yields boxed copies and changing them leaves cArr
	// untouched.
	return cArr.GetEnumerator();
}

}
}
