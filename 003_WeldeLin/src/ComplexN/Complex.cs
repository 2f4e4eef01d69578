using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;


namespace Analog.ComplexN
{
/// <summary>
/// <para>
/// Complex Class. This class models complex numbers. The complex number is created using the Real and
/// Imaginary parts.
/// </para>
/// </summary>
public struct Complex
{
		/// <summary>
		/// This is a value type, so a default Complex is 0 + 0j and copies never share state.
		/// </summary>
		private double re;	//!< Real part
		private double im;	//!< Imaginary part

/// <summary>
/// Complex Constructor
/// <para>Creates an object that models complex numbers.</para>
/// </summary>
///
/// <param name="re">Real part</param>
/// <param name="im">Imaginary part</param>
[DescriptionAttribute("Constructor")]
	public Complex(double re, double im)
	{
		this.re = re;
		this.im = im;
	}

/// <summary>
/// Gets the Real part of this complex number.
/// </summary>
[DescriptionAttribute("Real")]
	public double Real
	{
		get { return re; }
	}

/// <summary>
/// Gets the Imaginary part of this complex number.
/// </summary>
[DescriptionAttribute("Imaginary")]
	public double Imaginary
	{
		get { return im; }
	}

/// <summary>
/// The binary + operator.
/// Returns the unary addition of a complex value with another complex value.
/// </summary>
/// <param name="arg1">Complex value</param>
/// <param name="arg2">Complex value</param>
/// <returns>Complex</returns>
[DescriptionAttribute("Overloaded binary + operator")]
	public static Complex operator+(Complex arg1, Complex arg2)
	{
		return new Complex(arg1.Real + arg2.Real, arg1.Imaginary + arg2.Imaginary);
	}
/// <summary>
/// The unary - operator.
/// Returns the negative complex value.
/// </summary>
/// <param name="arg1">Complex value</param>
/// <returns>Complex</returns>
[DescriptionAttribute("Overloaded unary - operator")]
	public static Complex operator-(Complex arg1)
	{
		return new Complex(-arg1.Real , -arg1.Imaginary);
	}

/// <summary>
/// The binary - operator.
/// Returns the unary subtraction of a complex value with another complex value.
/// </summary>
/// <param name="arg1">Complex value</param>
/// <param name="arg2">Complex value</param>
/// <returns>Complex</returns>
[DescriptionAttribute("Overloaded binary - operator")]
	public static Complex operator-(Complex arg1, Complex arg2)
	{
		return new Complex(arg1.Real - arg2.Real, arg1.Imaginary - arg2.Imaginary);
	}
/// <summary>
/// The binary * operator (Complex,Complex).
/// Returns the unary multiplication of a complex value with another complex value.
/// </summary>
/// <param name="arg1">Complex value</param>
/// <param name="arg2">Complex value</param>
/// <returns>Complex</returns>
[DescriptionAttribute("Overloaded binary * operator")]
	public static Complex operator*(Complex arg1, Complex arg2)
	{
		return new Complex(arg1.Real * arg2.Real - arg1.Imaginary * arg2.Imaginary, arg1.Real * arg2.Imaginary + arg1.Imaginary * arg2.Real);
	}
/// <summary>
/// The binary * operator (Complex,double).
/// Returns the unary multiplication of a complex value with a real value.
/// </summary>
/// <param name="arg1">Complex value</param>
/// <param name="arg2">double value</param>
/// <returns>Complex</returns>
[DescriptionAttribute("Overloaded binary * operator (Complex, double)")]
	public static Complex operator*(Complex arg1, double arg2)
	{
		return new Complex(arg1.Real * arg2, arg1.Imaginary * arg2);
	}

/// <summary>
/// The binary * operator (double,Complex).
/// Returns the unary multiplication of a real value with a complex value.
/// </summary>
/// <param name="arg1">Complex value</param>
/// <param name="arg2">double value</param>
/// <returns>Complex</returns>
[DescriptionAttribute("Overloaded binary * operator (double, Complex)")]
	public static Complex operator*(double arg2, Complex arg1)
	{
		return new Complex(arg1.Real * arg2, arg1.Imaginary * arg2);
	}
/// <summary>
/// The binary != operator.
/// Returns true is the first object is not equal to the second.
/// </summary>
/// <param name="arg1">Complex value</param>
/// <param name="arg2">Complex value</param>
/// <returns>bool</returns>
[DescriptionAttribute("Overloaded binary =! operator")]
	public static bool operator!=(Complex arg1, Complex arg2)
	{
		// This is exact floating-point comparison with no tolerance. A NaN part makes != true and
		// == false.
		if (arg1.Real != arg2.Real)
			return true;
		if (arg1.Imaginary != arg2.Imaginary)
			return true;
		return false;
	}
/// <summary>
/// The binary == operator.
/// Returns true is the first object is equal to the second.
/// </summary>
/// <param name="arg1">Complex value</param>
/// <param name="arg2">Complex value</param>
/// <returns>bool</returns>
[DescriptionAttribute("Overloaded binary == operator")]
	public static bool operator==(Complex arg1, Complex arg2)
	{
		if (arg1.Real == arg2.Real)
			if(arg1.Imaginary == arg2.Imaginary)
				return true;
		return false;
	}

/// <summary>
/// The binary / operator (Complex, Complex ).
/// Returns the unary division of a complex value with a complex value.
/// </summary>
/// <param name="arg1">Complex value</param>
/// <param name="arg2">Complex value</param>
/// <returns>Complex</returns>
[DescriptionAttribute("Overloaded binary / operator (Complex, Complex)")]
	public static Complex operator/(Complex arg1, Complex arg2)
	{
		// This uses a/b = a * conj(b) / |b|^2. For example, (1+2j)/(3+4j) = (11+2j)/25 =
		// 0.44+0.08j. A zero divisor gives Infinity or NaN parts rather than an exception.
		return (arg1 * arg2.Conj())/(arg2.Abs() * arg2.Abs());
	}
/// <summary>
/// The binary / operator (Complex, double ).
/// Returns the unary division of a complex value with a real value.
/// </summary>
/// <param name="arg1">Complex value</param>
/// <param name="arg2">double value</param>
/// <returns>Complex</returns>
[DescriptionAttribute("Overloaded binary / operator (Complex, double)")]
	public static Complex operator/(Complex arg2, double arg1)
	{
		return new Complex(arg2.Real/arg1, arg2.Imaginary/arg1);
	}
/// <summary>
/// The binary / operator (double, Complex ).
/// Returns the unary division of a real value with a complex value.
/// </summary>
/// <param name="arg1">Complex value</param>
/// <param name="arg2">double value</param>
/// <returns>Complex</returns>
[DescriptionAttribute("Overloaded binary / operator (double, Complex)")]
	public static Complex operator/(double arg1,Complex arg2)
	{
		// The real value is promoted to r + 0j and divided as a complex number, so 1/(0+1j) =
		// 0-1j.
		return new Complex(arg1,0)/arg2;
	}

/// <summary>
/// The Abs method of a Complex object.
/// Returns the absolute value of a complex object as a double.
/// </summary>
/// <returns>double</returns>
[DescriptionAttribute("Absolute value of a complex number. Usage: c.Abs()")]
	public double Abs()
	{
		// Squaring each part can overflow to Infinity for parts larger than about 1e154, even when
		// the true magnitude fits in a double.
		return	Math.Sqrt((re*re) + (im*im));
	}

/// <summary>
/// The binary ^ operator (Complex,double).
/// Returns the unary power of a complex value with a complex value.
/// Please use with caution this function bends but does not break... also
/// it works only with integers
/// </summary>
/// <param name="arg1">Complex value</param>
/// <param name="arg2">double value</param>
/// <returns>Complex</returns>
[DescriptionAttribute("Overloaded binary ^ operator (Complex, double)")]
	public static Complex operator^(Complex arg1, double arg2)
	{
		// For a whole non-negative arg2 the result is arg1 multiplied into 1+0j, arg2 times; other
		// powers use Pow. A power of 0 gives 1+0j, and (0+1j)^2 gives -1+0j.
		if (arg2 < 0 || arg2 != Math.Floor(arg2))
			return arg1.Pow(arg2);
		double d = arg2;
		Complex c = new Complex(1,0),c2 = new Complex(1,0);

		while (d!=0)
		{
			c = new Complex(1,0);
			d = d-1;
			c2 = c2 * arg1;
		}
		return c2;
	}



/// <summary>
/// The Arg method of a Complex object.
/// Returns the argument of a complex object in degrees
/// </summary>
/// <returns>double</returns>
[DescriptionAttribute("Argument of a complex number in degrees. Usage: c.Arg()")]
	public double Arg()
	{
		// The result lies in [0, 360). For example, (1,-1) gives -45 + 360 = 315, (-1,-1) gives 45
		// + 180 = 225, and (0,-1) gives 90 + 180 = 270. The value 0+0j returns 90.
		double d;
		if (re != 0)
			d = Math.Atan(im/re)*180.00000000/Math.PI;
		else
			d = 90.0000;

		if (re < 0)
			d = d+180.000;
		else if ((re == 0) & (im < 0))
			d = d+180.000;
		else if ((im < 0) & (re >0))
			d = d+360.000;
		return d;
	}

/// <summary>
/// The Arg method of a Complex object.
/// Returns the argument of a complex object in degrees with previous knowledge
/// </summary>
/// <returns>double</returns>
[DescriptionAttribute("Argument of a complex number in degrees with previous knowledge. Usage: c.Arg(double)")]
	public double Arg(double d)
	{
		// For nonzero values the result comes straight from Atan, so it is in the (-90, 90] range.
		// For example, (-1,-1) gives 45 here. For 0+0j the caller's previous angle d is returned
		// unchanged.
		if (re > 0) 
			return Math.Atan(im/re)*180.00000000/Math.PI;
		else if ((re == 0) & (im < 0)) 
			return -90.00000000;
		else if ((re == 0) & (im == 0)) 
			return d;
		else 
			return Math.Atan(im/re)*180.00000000/Math.PI;
	}
	
/// <summary>
/// The ArgRadians method of a Complex object.
/// Returns the argument of a complex object in radians
/// </summary>
/// <returns>double</returns>
[DescriptionAttribute("Argument of a complex number in radians. Usage: c.Arg()")]
	public double ArgRadians()
	{
		return Arg() * (Math.PI/180);
	}

/// <summary>
/// The Conj method of a Complex object.
/// Returns the conjugate of a complex object.
/// </summary>
/// <returns>Complex</returns>
[DescriptionAttribute("Conjugate of a complex number. Usage: c.Conj(complex)")]
	public Complex Conj()
	{
		return new Complex(re, -im);
	}
/// <summary>
/// The Pow method of a Complex object.
/// Returns the complex object raised to a real power.
/// </summary>
/// <returns>Complex</returns>
[DescriptionAttribute("Power of a complex number. Usage: c.Pow(double)")]
	public Complex Pow(double p) 
	{
		// The power is taken in polar form: |z|^p at angle Arg()*p. For example, (0+1j).Pow(2) has
		// magnitude 1 and angle 180, which gives about -1+0j.
		double n;
		n = Abs();
		n = Math.Pow(n,p);
		return new Complex(n*Math.Cos((Arg()*p)*Math.PI/180),n*Math.Sin((Arg()*p)*Math.PI/180));
	}

/// <summary>
/// The overridden ToString method of a Complex object.
/// Returns a formated Complex string.
/// </summary>
/// <returns>string</returns>
[DescriptionAttribute("Overridden ToString. Usage: c.toString()")]
	public override string ToString()
	{
		// The parts are formatted with the current culture, so the decimal separator can differ
		// between machines.
		return "(" + Real + " + " + Imaginary + "j)";
	}
}
}
