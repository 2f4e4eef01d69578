/*
 * Checks TextEditor's red keyword marking, then the Complex and ComplexArr arithmetic. The
 * arithmetic covers operators, the argument in degrees, scalar operands on either side, delays on
 * a frequency grid, and setting real or imaginary parts alone. Near compares both parts to 9
 * decimal places.
 */
using System;
using System.Drawing;
using Analog.ComplexN;
using WeldeLin;
using Xunit;

namespace Tests.WeldeLin003
{
	/// <summary>
	/// Job 4 (keyword colouring) and job 5 (complex numbers and arrays on a frequency grid).
	/// </summary>
	[Collection("WeldeLin003 forms")]
	public class EditorAndComplexTests
	{
		[Fact]
		public void TextEditorMarksEachRedKeywordAsTyped()
		{
			// In "x if y if" the two keywords start at 2 and 7. ColourAt reads a colour by
			// selecting one character, so the selection moves with each call.
			TextEditor ed = new TextEditor();
			using (Ui.Show(ed))
			{
				ed.KeywordsRed = new string[] { "if" };
				ed.Detect = true;
				ed.Text = "x if y if";
				Assert.Equal(Color.Red.ToArgb(), ColourAt(ed, 2).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), ColourAt(ed, 7).ToArgb());
				// only the first letter of a match is marked
				Assert.Equal(Color.Black.ToArgb(), ColourAt(ed, 3).ToArgb());
				Assert.Equal(Color.Black.ToArgb(), ColourAt(ed, 0).ToArgb());
			}
		}

		static Color ColourAt(TextEditor ed, int i)
		{
			ed.Select(i, 1);
			return ed.SelectionColor;
		}

		static void Near(Complex expected, Complex actual)
		{
			Assert.Equal(expected.Real, actual.Real, 9);
			Assert.Equal(expected.Imaginary, actual.Imaginary, 9);
		}

		[Fact]
		public void DelaysOnTheFrequencyGridMultiplyElementWise()
		{
			// Multiplying two 0.25 arrays matches the 0.5 array element by element, so the
			// exponents add under the product. The array has w.Size + 1 points, one more than the
			// grid.
			wArray w = new wArray();
			ComplexArr quarter = new ComplexArr(w, 0.25);
			ComplexArr half = new ComplexArr(w, 0.5);
			ComplexArr sum = quarter * quarter;
			Assert.Equal(w.Size + 1, sum.Size);
			for (int i = 0; i < sum.Size; i++)
				Near(half.cArray[i], sum.cArray[i]);
			ComplexArr delay = new ComplexArr(w, -1);	// z^-1 at fs/4 and fs/2
			// The middle index is fs/4 and the last index is fs/2. The arrays keep a reference to
			// the grid's frequencies, as the last check shows.
			Near(new Complex(0, 1), delay.cArray[w.Size / 2]);
			Near(new Complex(-1, 0), delay.cArray[w.Size]);
			Assert.Equal(w.Frequencies, quarter.wArray);
		}

		[Fact]
		public void ComplexArithmeticFollowsTheUsualRules()
		{
			// Worked values: (1+2i)(3-i) = 3 - i + 6i + 2 = 5+5i. (1+2i)/(3-i) = (1+2i)(3+i)/10 =
			// (1+7i)/10. Here ^ is a power, not XOR: (1+2i)^2 = -3+4i, the same as Pow(2).
			Complex a = new Complex(1, 2), b = new Complex(3, -1);
			Near(new Complex(4, 1), a + b);
			Near(new Complex(-2, 3), a - b);
			Near(new Complex(5, 5), a * b);
			Near(new Complex(0.1, 0.7), a / b);
			Near(new Complex(2, 4), a * 2);
			Near(new Complex(-3, 4), a ^ 2);
			Near(new Complex(-3, 4), a.Pow(2));
			Near(new Complex(1, -2), a.Conj());
			Assert.Equal(Math.Sqrt(5), a.Abs(), 12);
			Assert.True(new Complex(1, 2) == a);
			Assert.True(a != b);
		}

		[Fact]
		public void ArgIsInDegreesFromZeroTo360()
		{
			// Angles below the real axis come out in 180..360, so (0, -1) gives 270, not -90.
			Assert.Equal(45, new Complex(1, 1).Arg(), 9);
			Assert.Equal(135, new Complex(-1, 1).Arg(), 9);
			Assert.Equal(225, new Complex(-1, -1).Arg(), 9);
			Assert.Equal(315, new Complex(1, -1).Arg(), 9);
			Assert.Equal(270, new Complex(0, -1).Arg(), 9);
			Assert.Equal(Math.PI / 4, new Complex(1, 1).ArgRadians(), 9);
		}

		[Fact]
		public void ScalarOperandsApplyToEveryElementInTheirOrder()
		{
			// 3 - z and z - 3 differ in sign at index 5, so the order of a scalar operand is kept.
			// z equals 1 at index 0, which makes z / 2 equal 0.5 and 2 / z equal 2.
			ComplexArr z = ComplexArr.z;
			ComplexArr left = 3.0 - z, right = z - 3.0;
			Near(new Complex(2, 0), left.cArray[5]);
			Near(new Complex(-2, 0), right.cArray[5]);
			Near(new Complex(0.5, 0), (z / 2.0).cArray[0]);
			Near(new Complex(2, 0), (2.0 / z).cArray[0]);
			Assert.Equal(1, z.AbsArray[3], 12);
		}

		[Fact]
		public void SettingReOrImKeepsTheOtherPart()
		{
			// Re and Im each replace only their own part. After both, element 0 is 3+4i and its
			// magnitude is 5.
			ComplexArr c = new ComplexArr(new wArray(), 0.25);
			double[] re = new double[c.Size];
			re[0] = 3;
			c.Re = re;
			Near(new Complex(3, 0), c.cArray[0]);
			double[] im = new double[c.Size];
			im[0] = 4;
			c.Im = im;
			Near(new Complex(3, 4), c.cArray[0]);
			Assert.Equal(5, c.AbsArray[0], 9);
		}
	}
}
