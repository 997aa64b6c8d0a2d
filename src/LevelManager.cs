/// <summary>
/// The world map's challenge levels.
/// </summary>
public class LevelManager
{
    public class Level
    {
        /// <summary>
        /// The match time the level starts at, in seconds of a 5400-second match.
        /// </summary>
        public float startTime;
        public int ownScore;
        public int opponentScore;
        public bool flag;
        public int matchGoal;
        public int isHalf;
        public string description;
        public string challengeType;
        public bool levelUnlocked;

        public Level(float startTime, int ownScore, int opponentScore, bool flag, int matchGoal, int isHalf, string description, string challengeType, bool levelUnlocked)
        {
            this.startTime = startTime;
            this.ownScore = ownScore;
            this.opponentScore = opponentScore;
            this.flag = flag;
            this.matchGoal = matchGoal;
            this.isHalf = isHalf;
            this.description = description;
            this.challengeType = challengeType;
            this.levelUnlocked = levelUnlocked;
        }
    }
}
