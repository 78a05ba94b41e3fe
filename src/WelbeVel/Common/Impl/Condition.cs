/*
 * Holds a comparison operator and two operands, set separately in any order, and evaluates them
 * through the injected IEquality on each Check, so later setter calls change the result of the
 * same instance.
 */
using WelbeVel.Common.Api;
using System;

namespace WelbeVel.Common.Impl
{
	public class Condition<T> : ICondition where T : IComparable
	{
		private IEquality _equality;
		private EqualityOperator _type;
		private T _value1;
		private T _value2;

		public Condition (IEquality equality)
		{
			_equality=equality;
		}

		#region Set
		public void SetType(EqualityOperator type){
			_type=type;
		}

		public void SetValue1(T value1){
			_value1=value1;
		}

		public void SetValue2(T value2){
			_value2=value2;
		}
		#endregion
		#region ICondition implementation
		public bool Check ()
		{
			return _equality.Check<T>(_type,_value1,_value2);
		}
		#endregion
	}
}
