using System;

namespace WelbeVel.Common.Api
{
	/// <summary>
	/// Runs isTrue or isFalse depending on the condition's Check.
	/// </summary>
	public interface IConditionResult
	{
		void Result (ICondition condition, Action isTrue, Action isFalse);
		void Result (ICondition condition, ICommand isTrue, ICommand isFalse);
	}
}
