/*
 * Defines ten serializable algorithm classes, all derived from BaseAlgorithm and tagged with a
 * display name and a Pins attribute whose two equal arguments run from 1 to 5, in step with the
 * Single, Dual, Triple, Quad and Penta names. The two EQ1953 classes implement IEQ and IDsp1953,
 * while the eight EQ1940 classes implement IDsp1940, IEQ and IDspSigma100 and also override SetFS.
 * No class declares a field, so there is no shared state and no order of calls. Every boolean
 * override returns false, every value-returning member returns null, and every void method returns
 * without acting.
 */
using System;
using System.Collections;

using Analog.BaseLib.Algorithm;

using WeldeLin;


namespace EvviNex
{
    /// <summary>
    /// Double-precision twin of EQ1953DualS; the two differ only in the friendly name and in
    /// formatting, not in behaviour.
    /// </summary>
    [AlgFriendlyName("Double Eq 1953 (Double Precision)")]
    [Pins(2, 2)]
    [Serializable]
	public class EQ1953Dual : BaseAlgorithm, IEQ, IDsp1953
	{
		public EQ1953Dual (){
		}

		/// <summary>
		/// Deserialization constructor. It hands info and context to BaseAlgorithm and restores
		/// nothing of its own, because the class has no fields to read back.
		/// </summary>
		public EQ1953Dual (System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) : base (info, context){
		} // EQ1953Dual

        /// <summary>
        /// Returns false for any b, including zero or negative values. Nothing is reserved, so
        /// ReturnResources has nothing to release.
        /// </summary>
        public override bool ReserveResources (int b)
        {
            return false;
        }

        public override void ReturnResources ()
        {
        }

		public void InitializePack(){
		} // InitializePack

		/// <summary>
		/// Ignores both the incoming list and repcount; a null rarr or any count leaves the object
		/// unchanged.
		/// </summary>
		public override void ReceiveData (ArrayList rarr, int repcount){
            
		}
		
		/// <summary>
		/// Yields null for any d, so a caller that dereferences the result would fail.
		/// </summary>
		private FilterCoefficients CalculateCoefficients (ArrayList d){
            return null;
		} // CalculateCoefficients

		public override void CalculateTF () {
		}


		/// <summary>
		/// The getter builds no list and returns null, so any consumer of Code must handle null
		/// rather than an empty ArrayList.
		/// </summary>
		public override ArrayList Code {
            
			get {return null;}
		} // Code
   
		/// <summary>
		/// Part of the IDsp1953 contract alongside the BaseAlgorithm overrides; it returns null,
		/// not an empty string.
		/// </summary>
		public string GetHwParam () {
            return null;
        } 
        
	} // EQ1953Dual
    /// <summary>
    /// Single-precision member of the EQ1953 pair, with the same interfaces and Pins(2, 2) as
    /// EQ1953Dual.
    /// </summary>
    [AlgFriendlyName("Double Eq 1953 (Single Precision)")]
    [Pins (2, 2)]
    [Serializable]
	public class EQ1953DualS : BaseAlgorithm, IEQ, IDsp1953
	{
		public EQ1953DualS (){
		}

		public EQ1953DualS (System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) : base (info, context){
		} // EQ1953DualS

        public override bool ReserveResources (int b)
        {
            return false;
        }

        public override void ReturnResources ()
        {
        }

		public void InitializePack(){
		} // InitializePack

		public override void ReceiveData (ArrayList rarr, int repcount){
		}
		
		private FilterCoefficients CalculateCoefficients (ArrayList d){
            return null;
		} // CalculateCoefficients

		public override void CalculateTF () {
		}

		public override ArrayList Code {
            get {
                return null;
            }
		} // Code

		/// <summary>
		/// Returns null in the same way as EQ1953Dual.GetHwParam.
		/// </summary>
		public string GetHwParam () {
            return null;
		}
	} // EQ1953DualS
    /// <summary>
    /// First of the EQ1940 family and the only double-precision one with Pins(1, 1). Unlike the
    /// EQ1953 classes it implements IDspSigma100 and overrides SetFS.
    /// </summary>
    [AlgFriendlyName("Single - Double Precision")]
    [Pins(1, 1)]
    [Serializable]
	public class EQ1940Single : BaseAlgorithm, IDsp1940, IEQ, IDspSigma100
	{
		public EQ1940Single (){
		} // EQ1940Single

		public EQ1940Single (System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) : base (info, context){
		} // EQ1940Single

        public override bool ReserveResources (int b)
        {
            return false;
        }

        public override void ReturnResources ()
        {
        }

		/// <summary>
		/// Private and empty. Neither constructor calls it, so creating an instance runs no setup.
		/// </summary>
		private void Initialize () {
		} // Initialize

		public override void ReceiveData (ArrayList rarr, int repcount){
		}
		
		private FilterCoefficients CalculateCoefficients (ArrayList d){
            return null;
		} // CalculateCoefficients

		public override void CalculateTF () {
		}

		/// <summary>
		/// Returns false without reading or storing any rate. This holds for every EQ1940 class.
		/// </summary>
		public override bool SetFS () {
            return false;
		}

		public override ArrayList Code {
            get {
                return null;
            }        
		} // Code
	} // EQ1940Single
    /// <summary>
    /// Single-precision counterpart of EQ1940Single, laid out with Allman braces but identical in
    /// behaviour.
    /// </summary>
    [AlgFriendlyName("Single - Single Precision")]
    [Pins(1, 1)]
    [Serializable]
    public class EQ1940SingleS : BaseAlgorithm, IDsp1940, IEQ, IDspSigma100
    {
        public EQ1940SingleS ()
        {
        } // EQ1940SingleS

        public EQ1940SingleS (System.Runtime.Serialization.SerializationInfo info,
                              System.Runtime.Serialization.StreamingContext context) : base (info, context)
        {
        } // EQ1940SingleS

        public override bool ReserveResources (int b)
        {
            return false;
        }

        public override void ReturnResources ()
        {
        }

        private void Initialize ()
        {
        } // Initialize

        public override void ReceiveData (ArrayList rarr, int repcount)
        {
        }

        private FilterCoefficients CalculateCoefficients (ArrayList d)
        {
            return null;
        } // CalculateCoefficients

        public override void CalculateTF ()
        {
        }

        /// <summary>
        /// Same result as the other SetFS overrides: false, with no side effect.
        /// </summary>
        public override bool SetFS ()
        {
            return false;
        }

        public override ArrayList Code {
            get {
                return null;
            }
        }
        // Code
    }
    /// <summary>
    /// Dual-channel EQ1940 in double precision. It uses a public InitializePack instead of the
    /// private Initialize of the single classes.
    /// </summary>
    [AlgFriendlyName("Double - Double Precision")]
    [Pins(2, 2)]
    [Serializable]
	public class EQ1940Dual : BaseAlgorithm, IDsp1940, IEQ, IDspSigma100
	{
		public EQ1940Dual (){
		} // EQ1940Dual

		public EQ1940Dual (System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) : base (info, context){
		} // EQ1940Dual

        public override bool ReserveResources (int b)
        {
            return false;
        }

        public override void ReturnResources ()
        {
        }

		/// <summary>
		/// Public and empty; calling it any number of times, before or after ReceiveData, changes
		/// nothing.
		/// </summary>
		public void InitializePack(){
		}

		public override void ReceiveData (ArrayList rarr, int repcount){
		}
		
		private FilterCoefficients CalculateCoefficients (ArrayList d){
            return null;
		} // CalculateCoefficients

		public override void CalculateTF () {
		}

		public override bool SetFS () {
            return false;
		}

		public override ArrayList Code {
            get {
                return null;
            }        
		} // Code

	} // EQ1940Dual
    /// <summary>
    /// Single-precision twin of EQ1940Dual; only the friendly name differs.
    /// </summary>
    [AlgFriendlyName("Double - Single Precision")]
    [Pins (2, 2)]
    [Serializable]
	public class EQ1940DualS : BaseAlgorithm, IDsp1940, IEQ, IDspSigma100
	{
		public EQ1940DualS (){
		} // EQ1940DualS

		public EQ1940DualS (System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) : base (info, context){
		} // EQ1940DualS

        public override bool ReserveResources (int b)
        {
            return false;
        }

        public override void ReturnResources ()
        {
        }

		public void InitializePack(){
		}

		public override void ReceiveData (ArrayList rarr, int repcount){
		}
		
		private FilterCoefficients CalculateCoefficients (ArrayList d){
            return null;
		} // CalculateCoefficients

		public override void CalculateTF () {
		}

		public override bool SetFS () {
            return false;
		}

		public override ArrayList Code {
            get {
                return null;
            }        
		} // Code

	} // EQ1940DualS
    /// <summary>
    /// Three-pin variant in double precision. Here CalculateCoefficients takes its list as e, which
    /// does not change the null result.
    /// </summary>
    [AlgFriendlyName("Triple - Double Precision")]
    [Pins(3,3)]
    [Serializable]
	public class EQ1940Triple : BaseAlgorithm, IDsp1940, IEQ, IDspSigma100
	{
		public EQ1940Triple (){
		}

		public EQ1940Triple (System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) : base (info, context){
		} // EQ1940Triple

        public override bool ReserveResources (int b)
        {
            return false;
        }

        public override void ReturnResources ()
        {
        }

		public void InitializePack(){
		}

		/// <summary>
		/// Declared before ReceiveData in this class; member order has no effect on behaviour.
		/// </summary>
		private FilterCoefficients CalculateCoefficients (ArrayList e){
            return null;
		} // CalculateCoefficients

		public override void ReceiveData (ArrayList rarr, int repcount){
		}
		
		public override void CalculateTF () {
		}

		public override bool SetFS () {
            return false;
		}

		public override ArrayList Code {
            get {
                return null;
            }        
		} // Code

	} // EQ1940Triple
    /// <summary>
    /// Single-precision twin of EQ1940Triple, with the same Pins(3, 3).
    /// </summary>
    [AlgFriendlyName("Triple - Single Precision")]
    [Pins (3, 3)]
    [Serializable]
	public class EQ1940TripleS : BaseAlgorithm, IDsp1940, IEQ, IDspSigma100
	{
		public EQ1940TripleS (){
		} // EQ1940TripleS

		public EQ1940TripleS (System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) : base (info, context){
		} // EQ1940TripleS

        public override bool ReserveResources (int b)
        {
            return false;
        }

        public override void ReturnResources ()
        {
        }

		public void InitializePack(){
		}

		private FilterCoefficients CalculateCoefficients (ArrayList e){
            return null;
		} // CalculateCoefficients

		public override void ReceiveData (ArrayList rarr, int repcount){
		}
		
		public override void CalculateTF () {
		}

		public override bool SetFS () {
            return false;
		}

		public override ArrayList Code {
            get {
                return null;
            }        
		} // Code

	} // EQ1940TripleS
    /// <summary>
    /// Four-pin variant in double precision. CalculateCoefficients is placed ahead of the resource
    /// overrides, with no effect on behaviour.
    /// </summary>
    [AlgFriendlyName("Quad - Double Precision")]
    [Pins(4, 4)]
    [Serializable]
	public class EQ1940Quad : BaseAlgorithm, IDsp1940, IEQ, IDspSigma100
	{
		public EQ1940Quad (){
		}

		public EQ1940Quad (System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) : base (info, context){
		} // EQ1940Quad

		/// <summary>
		/// Returns null for any e.
		/// </summary>
		private FilterCoefficients CalculateCoefficients (ArrayList e){
            return null;
		} // CalculateCoefficients

        public override bool ReserveResources (int b)
        {
            return false;
        }

        public override void ReturnResources ()
        {
        }

		public void InitializePack(){
		}

		public override void ReceiveData (ArrayList rarr, int repcount){
		}
		
		public override void CalculateTF () {
		}

		public override bool SetFS () {
            return false;
		}

		public override ArrayList Code {
            get {
                return null;
            }        
		} // Code

	} // EQ1940Quad
    /// <summary>
    /// Single-precision twin of EQ1940Quad.
    /// </summary>
    [AlgFriendlyName("Quad - Single Precision")]
    [Pins (4, 4)]
    [Serializable]
	public class EQ1940QuadS : BaseAlgorithm, IDsp1940, IEQ, IDspSigma100
	{
		public EQ1940QuadS (){
		}

		public EQ1940QuadS (System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) : base (info, context){
		} // EQ1940QuadS

		private FilterCoefficients CalculateCoefficients (ArrayList e){
            return null;
		} // CalculateCoefficients

        public override bool ReserveResources (int b)
        {
            return false;
        }

        public override void ReturnResources ()
        {
        }

		public void InitializePack(){
		}

		public override void ReceiveData (ArrayList rarr, int repcount){
		}
		
		public override void CalculateTF () {
		}

		public override bool SetFS () {
            return false;
		}

		public override ArrayList Code {
            get {
                return null;
            }        
		} // Code

	} // EQ1940QuadS
    /// <summary>
    /// Five-pin variant in double precision, the largest Pins value in this file. It has no
    /// single-precision twin here.
    /// </summary>
    [AlgFriendlyName("Penta - Double Precision")]
    [Pins(5, 5)]
    [Serializable]
	public class EQ1940Penta : BaseAlgorithm, IDsp1940, IEQ, IDspSigma100
	{
		public EQ1940Penta (){
		} // EQ1940Penta

		public EQ1940Penta (System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) : base (info, context){
		} // EQ1940Penta

        public override bool ReserveResources (int b)
        {
            return false;
        }

        public override void ReturnResources ()
        {
        }

		/// <summary>
		/// Parameter named f in this class. The result is null, as in every other class.
		/// </summary>
		private FilterCoefficients CalculateCoefficients (ArrayList f){
            return null;
		} // CalculateCoefficients

		public void InitializePack(){
		}

		public override void ReceiveData (ArrayList rarr, int repcount){
		}
		
		public override void CalculateTF () {
		}

		public override bool SetFS () {
            return false;
		}

		/// <summary>
		/// Returns null, so every class in this file reports a null Code.
		/// </summary>
		public override ArrayList Code {
            get {
                return null;
            }        
		} // Code

    } // EQ1940Penta
}
