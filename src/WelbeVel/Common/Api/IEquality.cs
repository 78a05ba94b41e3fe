/*
 * Compares two values of one IComparable type. Check takes an EqualityOperator, so a single call
 * can select any of the six named comparisons.
 */
using System;

namespace WelbeVel.Common.Api
{
	public interface IEquality
	{
		bool Equal<T> (T value1, T value2) where T : IComparable;
		bool NotEqual<T> (T value1, T value2) where T : IComparable;
		bool GreaterThan<T> (T value1, T value2) where T : IComparable;
		bool LessThan<T> (T value1, T value2) where T : IComparable;
		bool GreaterThanOrEqual<T> (T value1, T value2) where T : IComparable;
		bool LessThanOrEqual<T> (T value1, T value2) where T : IComparable;
		bool Check<T> (EqualityOperator type, T value1, T value2) where T : IComparable;
	}
}
