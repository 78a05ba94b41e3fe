/*
 * Evaluates the condition once and runs exactly one of the two callbacks or commands; if the
 * chosen one is null, a NullReferenceException is thrown.
 */
using WelbeVel.Common.Api;
using System;

namespace WelbeVel.Common.Impl
{
	public class ConditionResult : IConditionResult
	{
		public ConditionResult ()
		{
		}

		#region IConditionResult implementation
		public void Result (ICondition condition, Action isTrue, Action isFalse)
		{
			Action execute= condition.Check()? isTrue:isFalse;
			execute();
		}

		public void Result (ICondition condition, ICommand isTrue, ICommand isFalse)
		{
			ICommand execute=condition.Check ()? isTrue :isFalse;
			execute.Execute();
		}
		#endregion
	}
}
