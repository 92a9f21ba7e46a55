// Stand-in for Prime31's PlayGameServices plug-in (Google Play Games leaderboards and achievements): nothing is sent;
// it prints what it is given and keeps it for the program to read.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public static class PlayGameServices
    {
        public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public static readonly List<string> achievements = new List<string>();

        public static void submitScore(string leaderboardId, long score, string tag)
        {
            scores[leaderboardId] = score;
            Console.WriteLine("PlayGameServices: score " + score + " to " + leaderboardId);
        }

        public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
        {
            achievements.Add(achievementId);
            Console.WriteLine("PlayGameServices: achievement " + achievementId + " unlocked");
        }
    }
}
