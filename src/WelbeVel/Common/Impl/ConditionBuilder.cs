/*
 * The constructor creates one Condition<int>, WithEquality overwrites its operator and operands,
 * and Build returns that same instance each time, so later WithEquality calls also change
 * conditions already built.
 */
using WelbeVel.Common.Api;

namespace WelbeVel.Common.Impl
{
	public class ConditionBuilder : IBuilder
	{
		private IEquality _equality;
		private Condition<int> _condition;
		public ConditionBuilder ()
		{
			_equality=new EqualityComparer();
			_condition=new Condition<int>(_equality);
		}

		public ConditionBuilder WithEquality(EqualityOperator type, int value1, int value2){
			_condition.SetType(type);
			_condition.SetValue1(value1);
			_condition.SetValue2(value2);
			return this;
		}

		#region IBuilder implementation
		public ICondition Build ()
		{
			return _condition;
		}
		#endregion
	}
}
