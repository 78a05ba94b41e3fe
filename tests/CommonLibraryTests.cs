/*
 * Exercises the common library and the notification factories through their interfaces: bitwise
 * and arithmetic helpers, conditions that pick a branch, factories that find local and remote
 * notification services by type name, and a scene component's direction flags. The last test uses
 * Root, Add and Log from the GameTest base to build and activate an object and read what it
 * logged. Test parallelization is turned off for the assembly, so these tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using WelbeVel.Common.Api;
using WelbeVel.Common.Impl;
using WelbeVel.Notifications.Api;
using WelbeVel.Notifications.Impl;
using Xunit;

public class CommonLibraryTests : GameTest
{
    [Fact]
    public void Job47_BitwiseAndMathematical_ThroughTheirInterfaces()
    {
        IBitwise bits = new Bitwise();
        IMathematical maths = new Mathematical();
        // Not on a byte flips all eight bits, so 0x0F gives 0xF0. For ints, 5 is 101 and 3 is 011,
        // so Or gives 7, And gives 1 and Xor gives 6.
        Assert.Equal(0xF0, ((IBitwise<byte>)bits).Not(0x0F));
        Assert.Equal(new[] { 7, 1, 6 }, new[] { ((IBitwise<int>)bits).Or(5, 3), ((IBitwise<int>)bits).And(5, 3), ((IBitwise<int>)bits).Xor(5, 3) });

        IMathematical<int> ints = (IMathematical<int>)maths;
        // Integer division truncates, so 7 / 2 gives 3.
        Assert.Equal(3, ints.Calculate(MathematicalOperator.Divide, 7, 2));
        Assert.Throws<DivideByZeroException>(() => ints.Divide(1, 0));
        // Byte addition wraps around: 200 + 100 is 300, and 300 - 256 leaves 44.
        Assert.Equal(44, ((IMathematical<byte>)maths).Add(200, 100));
    }

    /// <summary>A built condition picks the branch to run; the builder's later WithEquality changes that same condition.</summary>
    [Fact]
    public void Job48_Conditions_PickTheBranchToRun()
    {
        ConditionBuilder builder = new ConditionBuilder();
        // 3 >= 3 holds, so the first Result call runs the yes branch.
        ICondition condition = builder.WithEquality(EqualityOperator.GreaterThanOrEqual, 3, 3).Build();
        IConditionResult result = new ConditionResult();
        List<string> ran = new List<string>();
        result.Result(condition, () => ran.Add("yes"), () => ran.Add("no"));
        // 3 < 2 is false, so the same condition object must now send the next Result call down the
        // no branch.
        builder.WithEquality(EqualityOperator.LessThan, 3, 2);
        // The true branch is null here, so this passes only if Result leaves that branch uncalled
        // when the condition is false.
        result.Result(condition, (Action)null, () => ran.Add("no"));
        Assert.Equal(new[] { "yes", "no" }, ran);

        IEquality equality = new EqualityComparer();
        Assert.True(equality.Check(EqualityOperator.NotEqual, "a", "b"));
        // 2.5 <= 1.0 is false.
        Assert.False(equality.Check(EqualityOperator.LessThanOrEqual, 2.5, 1.0));
    }

    /// <summary>Each notification factory finds the game's implementations and skips the Null ones unless asked by name.</summary>
    [Fact]
    public void Job49_Factories_FindTheNotificationServices()
    {
        LocalNotificationFactory local = new LocalNotificationFactory();
        // Keys are lowercase type names, and the Null service is registered next to the other
        // implementation.
        Assert.Equal(new[] { "nulllocalnotificationservice", "voxelbusterslocalnotification" }, local.Types.Keys.OrderBy(k => k));
        // With no name given, the factory returns the non-Null service, even though the Null one
        // is also registered.
        Assert.IsType<VoxelBustersLocalNotification>(local.GetNotificationService());
        IFactory<IRemoteNotification> remote = new RemoteNotificationFactory();
        Assert.IsType<VoxelBustersRemoteNotification>(((RemoteNotificationFactory)remote).GetNotificationService());
        // Asked for it by class name, the factory returns the Null service that the parameterless
        // call passes over.
        Assert.IsType<NullRemoteNotificationService>(remote.Get("NullRemoteNotificationService"));
    }

    /// <summary>Unknown operators fall back to add and equal; a factory asked for an unknown or no id throws.</summary>
    [Fact]
    public void Job47_Rules_UnknownOperatorsAndIds()
    {
        // Operator 99 is not a defined value, so Calculate adds instead: 2 + 3 gives 5, and 2 +
        // 3.5 gives 5.5.
        Assert.Equal(5, ((IMathematical<int>)new Mathematical()).Calculate((MathematicalOperator)99, 2, 3));
        Assert.Equal(5.5f, ((IMathematical<float>)new Mathematical()).Calculate((MathematicalOperator)99, 2, 3.5f));
        // An unknown equality operator acts as equal: 4 and 4 pass, while 4 and 5 fail.
        Assert.True(new ConditionBuilder().WithEquality((EqualityOperator)99, 4, 4).Build().Check());
        Assert.False(new ConditionBuilder().WithEquality((EqualityOperator)99, 4, 5).Build().Check());

        IFactory<ILocalNotification> factory = new LocalNotificationFactory();
        // An id with no registered type throws KeyNotFoundException, and a null id throws
        // ArgumentNullException.
        Assert.Throws<KeyNotFoundException>(() => factory.Get("PushService"));
        Assert.Throws<ArgumentNullException>(() => factory.Get(null));
        Assert.Throws<KeyNotFoundException>(() => new RemoteNotificationFactory().GetNotificationService("PushService"));
        LocalNotificationFactory onlyNull = new LocalNotificationFactory();
        // Types is the factory's own dictionary, so removing the only other entry leaves the Null
        // service as the parameterless result.
        onlyNull.Types.Remove("voxelbusterslocalnotification");
        Assert.IsType<NullLocalNotificationService>(onlyNull.GetNotificationService());
    }

    /// <summary>The context menu's Check sets Top and Bottom and logs which directions are set.</summary>
    [Fact]
    public void Job50_EnumTest_DirectionFlags()
    {
        GameObject root = Root();
        EnumTest test = Add<EnumTest>(root, "EnumTest");
        root.SetActive(true);
        // Check is non-public, so reflection calls it here the way the context menu would.
        typeof(EnumTest).GetMethod("Check", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(test, null);
        // After Check, Dir is TopBottom, the union of the Top and Bottom flags.
        Assert.Equal(EnumTest.Direction.TopBottom, test.Dir);
        foreach (string line in new[] { "Top : True", "Right : False", "Bottom : True", "Left : False" })
        {
            // Each direction is logged with the Direction. prefix followed by whether it is set.
            Assert.Contains("Direction." + line, Log.ToString());
        }

        test.SetDirection(EnumTest.Direction.BottomLeft);
        // BottomLeft holds Left but not Top, so the check for TopLeft fails.
        Assert.True(test.CheckDirection(EnumTest.Direction.Left));
        Assert.False(test.CheckDirection(EnumTest.Direction.TopLeft));
        test.SetDirection(EnumTest.Direction.All);
        // Even with All set, the check for None gives false.
        Assert.False(test.CheckDirection(EnumTest.Direction.None));
    }
}
