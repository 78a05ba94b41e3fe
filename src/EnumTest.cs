/*
 * Holds a Direction bit-flag value and, from the inspector context menu, sets it to Top plus
 * Bottom and logs which single directions it holds. Combined members are built by OR-ing single
 * flags, so any value can be tested flag by flag by masking its byte.
 */
using System;
using UnityEngine;

public class EnumTest : MonoBehaviour {

    [Flags]
    public enum Direction : byte {
        None = 1, // 00000001
        Top = 2, // 00000010
        Right = 4, // 00000100
        Bottom = 8, // 00001000
        Left = 16, // 00010000

        /// <summary>
        /// Each combined member equals the OR of its parts, e.g. TopRight = Top 2 | Right 4 = 6, so
        /// CheckDirection finds both parts in it.
        /// </summary>
        TopRight = 6,     // 00000110
        TopLeft = 18,     // 00010010
        TopBottom = 10,   // 00001010
        LeftRight = 20,   // 00010100
        TopLeftRight = 22,    // 00010110
        TopLeftBottom = 26,   // 00011010
        TopRightBottom = 14,  // 00001110
        BottomLeftRight = 28, // 00011100
        BottomLeft = 24,  // 00011000
        BottomRight = 12, // 00001100

        All = 30, // 00011110
    }

    public Direction Dir = Direction.BottomLeft;

    [ContextMenu("Check")]
    private void Check() {
        // With Dir set to TopBottom (10), the logs report Top and Bottom as true and Right and
        // Left as false.
        SetDirection(Direction.TopBottom);
        Debug.Log("Has Direction : Direction.Top : " + CheckDirection(Direction.Top));
        Debug.Log("Has Direction : Direction.Right : " + CheckDirection(Direction.Right));
        Debug.Log("Has Direction : Direction.Bottom : " + CheckDirection(Direction.Bottom));
        Debug.Log("Has Direction : Direction.Left : " + CheckDirection(Direction.Left));
    }

    public void SetDirection(Direction direction) {
        Dir = direction;
    }

    public bool CheckDirection(Direction direction) {
        // True only when every bit of direction is also set in Dir, so a combined flag needs all
        // of its parts: with Dir = TopBottom (10), Top gives 10 & 2 = 2 (true), while TopRight
        // gives 10 & 6 = 2, not 6 (false).
        return ((byte)this.Dir & (byte)direction) == (byte)direction;
    }
}
