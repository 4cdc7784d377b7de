/*
 * Wraps a value of type T and gives it arithmetic, equality, hashing and ordering through operator
 * overloads that route every calculation through Convert.ChangeType. Each operator checks
 * typeof(T) at run time: int and long operands are widened to long, float and double operands to
 * double, and the operation runs at that width. Arithmetic results are converted back to T and
 * wrapped in a new instance, leaving the operands untouched. For any other T, arithmetic operators
 * return null and comparisons return false. Equals and GetHashCode reuse the same widening so that
 * equal wrappers hash alike, and the To accessors convert the stored value, with sentinels for
 * null.
 */
using System;
public class TortaDorNumber<T>
{
	/// <summary>
	/// Public and mutable. Because equality and the hash read this field, changing it after the
	/// object is used as a dictionary key leaves it in the wrong hash bucket.
	/// </summary>
	public T m_value;
	
	/// <summary>
	/// Leaves m_value at default(T): 0 for numeric T, null for reference or nullable T, which is
	/// the case the null checks in the accessors catch.
	/// </summary>
	public TortaDorNumber()
	{
		
	}
	
	public TortaDorNumber(T value)
	{
		m_value = value;
	}
	
	/// <summary>
	/// The null check can only succeed for reference or nullable T. Convert.ChangeType rounds
	/// floating values to the nearest integer with ties to even, so 2.5 gives 2 and 3.5 gives 4. It
	/// throws OverflowException outside the int range and parses strings, so T = string holding
	/// "12" gives 12.
	/// </summary>
	public int ToInt()
	{
		if (m_value == null)
		{
			return int.MinValue;
		}
		
		return (int)Convert.ChangeType(m_value, typeof(int));
	}
	/// <summary>
	/// A null value yields int.MinValue widened to long, the same sentinel ToInt returns.
	/// </summary>
	public long ToLong()
	{
		if (m_value == null)
		{
			return int.MinValue;
		}
		return (long)Convert.ChangeType(m_value, typeof(long));
	}
	/// <summary>
	/// The floating accessors use NaN as the null sentinel; for T = double the conversion narrows,
	/// so 0.1 becomes the nearest float.
	/// </summary>
	public float ToFloat()
	{
		if (m_value == null)
		{
			return float.NaN;
		}
        return (float)Convert.ChangeType(m_value, typeof(float));
	}
	public double ToDouble()
	{
		if (m_value == null)
		{
			return double.NaN;
		}
        return (double)Convert.ChangeType(m_value, typeof(double));
	}
	
	/// <summary>
	/// Delegates to operator==, so two wrappers holding 3 and 3 are equal, and GetHashCode
	/// below gives them the same hash.
	/// </summary>
	public override bool Equals(object obj)
	{
		// Only an instance of the same closed type passes, so a TortaDorNumber<long> holding 3
		// never equals a TortaDorNumber<int> holding 3.
		if (!(obj is TortaDorNumber<T>)) 
		{
			return false;
		}
		
		return this == (TortaDorNumber<T>)obj;
	}
	
	/// <summary>
	/// The hash follows the same value conversion as equality, so equal instances share a hash.
	/// </summary>
	public override int GetHashCode()
	{
		if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
		{
			// int and long values hash as their long widening, the same width operator== compares
			// at.
			return ToLong().GetHashCode();
		}
		else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
		{
			double d = ToDouble();
			// Zero maps to hash 0 because -0.0 == 0.0 is true while their bit patterns differ, so
			// double.GetHashCode can hash them apart; returning 0 for both keeps the hashes of
			// equal wrappers equal.
			return d == 0 ? 0 : d.GetHashCode();
		}
		// Other T fall back to the reference-based hash.
		return base.GetHashCode();
	}
	
	/// <summary>
	/// For integer T both operands widen to long, so for T = int the sum itself cannot overflow,
	/// but converting it back can. For example, int.MaxValue + 1 gives 2147483648L, and
	/// Convert.ChangeType to int throws OverflowException. Floating T add in double and convert
	/// back to T, and other T give null rather than a wrapper.
	/// </summary>
	public static TortaDorNumber<T> operator+(T n1,TortaDorNumber<T> n2)
	{
		if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
		{
			long num1 = (long)Convert.ChangeType(n2.m_value, typeof(long));
			long num2 = (long)Convert.ChangeType(n1, typeof(long));
			T tmp = (T)Convert.ChangeType(num1 + num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
		{
			double num1 = (double)Convert.ChangeType(n2.m_value, typeof(double));
			double num2 = (double)Convert.ChangeType(n1, typeof(double));
			// For T = float the double sum is rounded back to float, so the result is the two
			// floats added at double precision and then narrowed.
			T tmp = (T)Convert.ChangeType(num1 + num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		return null;
	}
	
	/// <summary>
	/// Same widening and conversion as the scalar-first overload; addition is commutative, so
	/// operand order does not change the result.
	/// </summary>
	public static TortaDorNumber<T> operator+(TortaDorNumber<T> n1,T n2)
	{
		if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
		{
			long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
			long num2 = (long)Convert.ChangeType(n2, typeof(long));
			T tmp = (T)Convert.ChangeType(num1 + num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
		{
			double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
			double num2 = (double)Convert.ChangeType(n2, typeof(double));
			T tmp = (T)Convert.ChangeType(num1 + num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		return null;
	}
	/// <summary>
	/// For T = long the addition runs in long itself, so in an unchecked context long.MaxValue + 1
	/// wraps to long.MinValue instead of throwing.
	/// </summary>
	public static TortaDorNumber<T> operator+(TortaDorNumber<T> n1,TortaDorNumber<T> n2)
	{
		if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
		{
			long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
			long num2 = (long)Convert.ChangeType(n2.m_value, typeof(long));
			T tmp = (T)Convert.ChangeType(num1 + num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
		{
			double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
			double num2 = (double)Convert.ChangeType(n2.m_value, typeof(double));
			T tmp = (T)Convert.ChangeType(num1 + num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		return null;
	}
	
	/// <summary>
	/// Scalar first: the result is n2 minus the wrapped value, so 10 - wrapper(3) computes num2 -
	/// num1 = 7. The parameter names run opposite to their positions, but the subtraction follows
	/// operand order.
	/// </summary>
	public static TortaDorNumber<T> operator-(T n2,TortaDorNumber<T> n1)
	{
		if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
		{
			long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
			long num2 = (long)Convert.ChangeType(n2, typeof(long));
			T tmp = (T)Convert.ChangeType(num2 - num1, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
		{
			double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
			double num2 = (double)Convert.ChangeType(n2, typeof(double));
			T tmp = (T)Convert.ChangeType(num2 - num1, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		return null;
	}
	
	/// <summary>
	/// Wrapper first: wrapper(10) - 3 computes num1 - num2 = 7.
	/// </summary>
	public static TortaDorNumber<T> operator-(TortaDorNumber<T> n1,T n2)
	{
		if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
		{
			long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
			long num2 = (long)Convert.ChangeType(n2, typeof(long));
			T tmp = (T)Convert.ChangeType(num1 - num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
		{
			double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
			double num2 = (double)Convert.ChangeType(n2, typeof(double));
			T tmp = (T)Convert.ChangeType(num1 - num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		return null;
	}
	
	/// <summary>
	/// For T = int, int.MinValue - 1 computes -2147483649L in long, and the conversion back to int
	/// throws OverflowException.
	/// </summary>
	public static TortaDorNumber<T> operator-(TortaDorNumber<T> n1,TortaDorNumber<T> n2)
	{
		if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
		{
			long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
			long num2 = (long)Convert.ChangeType(n2.m_value, typeof(long));
			T tmp = (T)Convert.ChangeType(num1 - num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
		{
			double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
			double num2 = (double)Convert.ChangeType(n2.m_value, typeof(double));
			T tmp = (T)Convert.ChangeType(num1 - num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		return null;
	}
	
	/// <summary>
	/// Products are taken in long before narrowing: for T = int, 100000 * 100000 is 10000000000L,
	/// which fits in long but makes the conversion to int throw OverflowException.
	/// </summary>
	public static TortaDorNumber<T> operator*(TortaDorNumber<T> n1,TortaDorNumber<T> n2)
	{
		if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
		{
			long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
			long num2 = (long)Convert.ChangeType(n2.m_value, typeof(long));
			T tmp = (T)Convert.ChangeType(num1 * num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
		{
			double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
			double num2 = (double)Convert.ChangeType(n2.m_value, typeof(double));
			T tmp = (T)Convert.ChangeType(num1 * num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		return null;
	}
	
	/// <summary>
	/// Multiplication commutes, so this and the wrapper-first overload give the same value for the
	/// same operands.
	/// </summary>
	public static TortaDorNumber<T> operator*(T n2,TortaDorNumber<T> n1)
	{
		if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
		{
			long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
			long num2 = (long)Convert.ChangeType(n2, typeof(long));
			T tmp = (T)Convert.ChangeType(num1 * num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
		{
			double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
			double num2 = (double)Convert.ChangeType(n2, typeof(double));
			T tmp = (T)Convert.ChangeType(num1 * num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		return null;
	}
	
	/// <summary>
	/// For T = float, wrapper(0.5f) * 1.5f computes 0.75 in double and narrows it back to 0.75f.
	/// </summary>
	public static TortaDorNumber<T> operator*(TortaDorNumber<T> n1,T n2)
	{
		if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
		{
			long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
			long num2 = (long)Convert.ChangeType(n2, typeof(long));
			T tmp = (T)Convert.ChangeType(num1 * num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
		{
			double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
			double num2 = (double)Convert.ChangeType(n2, typeof(double));
			T tmp = (T)Convert.ChangeType(num1 * num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		return null;
	}
	
	/// <summary>
	/// Integer T divide in long, which truncates toward zero: 7 / 2 gives 3 and -7 / 2 gives -3,
	/// and a zero divisor throws DivideByZeroException. Floating T divide in double, where 1 / 0
	/// gives PositiveInfinity and 0 / 0 gives NaN instead of throwing.
	/// </summary>
	public static TortaDorNumber<T> operator/(TortaDorNumber<T> n1,TortaDorNumber<T> n2)
	{
		if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
		{
			long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
			long num2 = (long)Convert.ChangeType(n2.m_value, typeof(long));
			T tmp = (T)Convert.ChangeType(num1 / num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
		{
			double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
			double num2 = (double)Convert.ChangeType(n2.m_value, typeof(double));
			T tmp = (T)Convert.ChangeType(num1 / num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		return null;
	}
	
	
	/// <summary>
	/// Same rules with a plain T divisor: wrapper(9) / 2 gives 4 for integer T and 4.5 for floating
	/// T.
	/// </summary>
	public static TortaDorNumber<T> operator/(TortaDorNumber<T> n1,T n2)
	{
		if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
		{
			long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
			long num2 = (long)Convert.ChangeType(n2, typeof(long));
			T tmp = (T)Convert.ChangeType(num1 / num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
		{
			double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
			double num2 = (double)Convert.ChangeType(n2, typeof(double));
			T tmp = (T)Convert.ChangeType(num1 / num2, typeof(T));
			
			return new TortaDorNumber<T>(tmp);
		}
		return null;
	}
	
	/// <summary>
	/// If either operand is null, the result is true only when both are null.
	/// </summary>
	public static bool operator==(TortaDorNumber<T> n1,TortaDorNumber<T> n2)
	{
		// ReferenceEquals is used instead of == because == on these operands would call this
		// operator again and recurse without end.
		if (ReferenceEquals(n1, null) || ReferenceEquals(n2, null))
		{
			return ReferenceEquals(n1, n2);
		}
		if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
		{
			long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
			long num2 = (long)Convert.ChangeType(n2.m_value, typeof(long));
			
			// Values are compared, not references, so wrapper(3) == wrapper(3) is true for two
			// different instances.
			return num1 == num2;
		}
		else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
		{
			double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
			double num2 = (double)Convert.ChangeType(n2.m_value, typeof(double));
			
			// Floating comparison follows IEEE rules: a wrapper holding NaN never equals another
			// holding NaN, and 0.0 equals -0.0.
			return num1 == num2;
		}
		// Any other T compares as not equal, even for two references to the same instance.
		return false;
	}
	
	/// <summary>
	/// Null handling mirrors operator==: the result is true when exactly one side is null.
	/// </summary>
	public static bool operator!=(TortaDorNumber<T> n1,TortaDorNumber<T> n2)
	{
		if (ReferenceEquals(n1, null) || ReferenceEquals(n2, null))
		{
			return !ReferenceEquals(n1, n2);
		}
		if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
		{
			long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
			long num2 = (long)Convert.ChangeType(n2.m_value, typeof(long));
			
			return !(num1 == num2);
		}
		else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
		{
			double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
			double num2 = (double)Convert.ChangeType(n2.m_value, typeof(double));
			
			return !(num1 == num2);
		}
		// For other T this also returns false, so == and != both report false for such wrappers.
		return false;
	}
	
	/// <summary>
	/// The ordering operators have no null check, so a null n1 throws NullReferenceException when
	/// m_value is read. For T = double, wrapper(2.5) &gt; 2.0 is true; for other T the result is
	/// false.
	/// </summary>
	public static bool operator>(TortaDorNumber<T> n1,T n2)
	{
		if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
		{
			long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
			long num2 = (long)Convert.ChangeType(n2, typeof(long));
			
			return num1 > num2;
		}
		else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
		{
			double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
			double num2 = (double)Convert.ChangeType(n2, typeof(double));
			
			return num1 > num2;
		}
		return false;
	}
	
	/// <summary>
	/// Both operands are wrappers, so either being null throws when its m_value is read.
	/// </summary>
	public static bool operator>(TortaDorNumber<T> n1,TortaDorNumber<T> n2)
	{
		if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
		{
			long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
			long num2 = (long)Convert.ChangeType(n2.m_value, typeof(long));
			
			return num1 > num2;
		}
		else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
		{
			double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
			double num2 = (double)Convert.ChangeType(n2.m_value, typeof(double));
			
			return num1 > num2;
		}
		return false;
	}
    /// <summary>
    /// Strict less-than: for T = int, wrapper(3) &lt; 3 is false while wrapper(3) &lt;= 3 is true.
    /// </summary>
    public static bool operator <(TortaDorNumber<T> n1, T n2)
    {
        if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
        {
            long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
            long num2 = (long)Convert.ChangeType(n2, typeof(long));

            return num1 < num2;
        }
        else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
        {
            double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
            double num2 = (double)Convert.ChangeType(n2, typeof(double));

            return num1 < num2;
        }
        return false;
    }

    /// <summary>
    /// For floating T any comparison with NaN is false, so wrapper(NaN) &lt; wrapper(1.0) and its
    /// reverse are both false.
    /// </summary>
    public static bool operator <(TortaDorNumber<T> n1, TortaDorNumber<T> n2)
    {
        if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
        {
            long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
            long num2 = (long)Convert.ChangeType(n2.m_value, typeof(long));

            return num1 < num2;
        }
        else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
        {
            double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
            double num2 = (double)Convert.ChangeType(n2.m_value, typeof(double));

            return num1 < num2;
        }
        return false;
    }
    /// <summary>
    /// For floating T, &gt;= is false when either side is NaN, so wrapper(NaN) &gt;= 1.0 and
    /// wrapper(NaN) &lt; 1.0 are both false.
    /// </summary>
    public static bool operator >=(TortaDorNumber<T> n1, T n2)
    {
        if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
        {
            long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
            long num2 = (long)Convert.ChangeType(n2, typeof(long));

            return num1 >= num2;
        }
        else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
        {
            double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
            double num2 = (double)Convert.ChangeType(n2, typeof(double));

            return num1 >= num2;
        }
        return false;
    }

    /// <summary>
    /// For integer T this is num1 &gt;= num2 on longs, so wrapper(5) &gt;= wrapper(5) is true.
    /// </summary>
    public static bool operator >=(TortaDorNumber<T> n1, TortaDorNumber<T> n2)
    {
        if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
        {
            long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
            long num2 = (long)Convert.ChangeType(n2.m_value, typeof(long));

            return num1 >= num2;
        }
        else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
        {
            double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
            double num2 = (double)Convert.ChangeType(n2.m_value, typeof(double));

            return num1 >= num2;
        }
        return false;
    }

    /// <summary>
    /// Together with &gt;=, this makes wrapper(3) &lt;= 3 and wrapper(3) &gt;= 3 both true for
    /// integer T, consistent with operator== on equal values.
    /// </summary>
    public static bool operator <=(TortaDorNumber<T> n1, T n2)
    {
        if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
        {
            long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
            long num2 = (long)Convert.ChangeType(n2, typeof(long));

            return num1 <= num2;
        }
        else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
        {
            double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
            double num2 = (double)Convert.ChangeType(n2, typeof(double));

            return num1 <= num2;
        }
        return false;
    }

    /// <summary>
    /// Like the other ordering operators, this returns false for any T other than int, long, float
    /// or double.
    /// </summary>
    public static bool operator <=(TortaDorNumber<T> n1, TortaDorNumber<T> n2)
    {
        if (typeof(T) == typeof(int) || typeof(T) == typeof(long))
        {
            long num1 = (long)Convert.ChangeType(n1.m_value, typeof(long));
            long num2 = (long)Convert.ChangeType(n2.m_value, typeof(long));

            return num1 <= num2;
        }
        else if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
        {
            double num1 = (double)Convert.ChangeType(n1.m_value, typeof(double));
            double num2 = (double)Convert.ChangeType(n2.m_value, typeof(double));

            return num1 <= num2;
        }
        return false;
    }
}
