// Stand-in for TapTap's anti-addiction service (AntiAddictionUIKit), not rebuilt: it says on the console that the player left.
using System;

namespace Plugins.AntiAddictionUIKit
{
    public static class AntiAddictionUIKit
    {
        public static void LeaveGame() => Console.WriteLine("AntiAddictionUIKit: the player left the game");
    }
}
