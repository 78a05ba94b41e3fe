/*
 * Every comparison is decided by the sign of IComparable.CompareTo, and Check dispatches an
 * EqualityOperator to the matching method; an operator outside the six listed falls back to Equal.
 */
using System;
using WelbeVel.Common.Api;

namespace WelbeVel.Common.Impl
{
	public class EqualityComparer : IEquality
	{
		public EqualityComparer ()
		{
		}

		#region IEquality implementation
		public bool Equal<T> (T value1, T value2) where T : IComparable
		{
			// A null value1 of a reference type throws NullReferenceException here and in each
			// sibling method.
			return value1.CompareTo(value2)==0;
		}

		public bool NotEqual<T> (T value1, T value2) where T : IComparable
		{
			return value1.CompareTo(value2)!=0;
		}

		public bool GreaterThan<T> (T value1, T value2) where T : IComparable
		{
			return value1.CompareTo(value2)>0;
		}

		public bool LessThan<T> (T value1, T value2) where T : IComparable
		{
			return value1.CompareTo(value2)<0;
		}

		public bool GreaterThanOrEqual<T> (T value1, T value2) where T : IComparable
		{
			return value1.CompareTo(value2)>=0;
		}

		public bool LessThanOrEqual<T> (T value1, T value2) where T : IComparable
		{
			return value1.CompareTo(value2)<=0;
		}

		/// <summary>
		/// Example: Check(GreaterThan, 5, 3) calls GreaterThan, where 5.CompareTo(3) is positive,
		/// so it returns true; Check(LessThan, 5, 3) returns false.
		/// </summary>
		public bool Check <T> (EqualityOperator type, T value1, T value2) where T : IComparable
		{
			switch(type){
			case EqualityOperator.Equal:
				return Equal(value1,value2);
			case EqualityOperator.GreaterThan:
				return GreaterThan(value1,value2);
			case EqualityOperator.GreaterThanOrEqual:
				return GreaterThanOrEqual(value1,value2);
			case EqualityOperator.LessThan:
				return LessThan(value1,value2);
			case EqualityOperator.LessThanOrEqual:
				return LessThanOrEqual(value1,value2);
			case EqualityOperator.NotEqual:
				return NotEqual(value1,value2);
			default:
				return Equal(value1,value2);
			}
		}
		#endregion
	}
}
