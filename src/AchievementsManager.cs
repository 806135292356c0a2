using System.Collections.Generic;

/// <summary>
/// The achievements and the player's progress toward each. An achievement whose progress reaches its
/// goal is unlocked.
/// </summary>
public static class AchievementsManager
{
    /// <summary>
    /// One achievement with its goal and the progress made toward it.
    /// </summary>
    public class Achievement
    {
        //название
        public string name;
        //цель
        public int goal;
        //прогресс
        public int progress;

        public bool unlocked
        {
            get { return progress >= goal; }
        }// unlocked
    }// class Achievement

    //все достижения
    public static readonly List<Achievement> achievements = new List<Achievement>
    {
        new Achievement { name = "First kill", goal = 1 },
        new Achievement { name = "10 kills", goal = 10 },
        new Achievement { name = "50 kills", goal = 50 },
        new Achievement { name = "100 kills", goal = 100 },
        new Achievement { name = "1 tower builded", goal = 1 },
        new Achievement { name = "5 tower builded", goal = 5 },
        new Achievement { name = "20 tower builded", goal = 20 },
        new Achievement { name = "100 tower builded", goal = 100 },
        new Achievement { name = "The first capital", goal = 1000 },
        new Achievement { name = "2500 coins", goal = 2500 },
        new Achievement { name = "5000 coins", goal = 5000 },
        new Achievement { name = "10000 coins", goal = 10000 },
    };

    public static void AddProgress(string name, int amount)
    {
        achievements.Find(achievement => achievement.name == name).progress += amount;
    }// AddProgress()
}// class AchievementsManager
