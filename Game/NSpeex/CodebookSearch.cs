namespace NSpeex
{
	/// <summary>
	/// Encodes one subframe of excitation into bits, or decodes it back into exc[es .. es+nsf).
	/// </summary>
	internal abstract class CodebookSearch
	{
		/// <param name="target">
		/// the target vector
		/// </param>
		/// <param name="ak">
		/// LP filter coefficients
		/// </param>
		/// <param name="awk1">Weighted LP filter coefficients for 1st section</param>
		/// <param name="awk2">Weighted LP filter coefficients for 2nd section</param>
		/// <param name="p">number of LPC coeffs</param>
		/// <param name="nsf">
		/// number of samples in subframe
		/// </param>
		/// <param name="exc">excitation array</param>
		/// <param name="es">
		/// index of beginning of subframe in
		/// exc
		/// </param>
		/// <param name="r">Impulse response of the combined LP and harmonic weighting
		/// filters
		/// </param>
		/// <param name="bits">bits
		/// </param>
		/// <param name="complexity">
		/// Number of pitch candidates to try (1-10)
		/// </param>
        public abstract void Quantify(float[] target, float[] ak, float[] awk1, float[] awk2, int p, int nsf, float[] exc, int es, float[] r, Bits bits, int complexity);


		/// <summary>Decode a vector from stored parameters.</summary>
		/// <param name="exc">excitation array</param>
		/// <param name="es">
		/// index of beginning of subframe in
		/// exc
		/// </param>
		/// <param name="nsf">
		/// number of samples in subframe
		/// </param>
		/// <param name="bits">bits
		/// </param>
        public abstract void Unquantify(float[] exc, int es, int nsf, Bits bits);
	}
}
