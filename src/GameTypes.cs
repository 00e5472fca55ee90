// The game's own types that the scripts name

public enum GameDirection
{
	/// <summary>
	/// The tests show each player's speed and the opponent and traffic values switching with this
	/// direction.
	/// </summary>
	Forward,
	Backward,
	Static,
}

public enum GameShots
{
	/// <summary>
	/// Picks between checkpointTimes_ShotsOn and checkpointTimes_ShotsOff.
	/// </summary>
	On,
	Off,
}

public enum GameEnvironment
{
	Land,
	Air,
}

public enum GameStaticType
{
}

public enum GameRamps
{
}

public enum GameDaytime
{
}

public enum GameModules
{
}

public enum GameCategory
{
}

public enum GameAnimation
{
}

public enum ThemeId
{
}

public class Player
{
}

public class XPLevel
{
	public class Reward
	{
	}
}
