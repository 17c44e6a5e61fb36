/// <summary>
/// How a level is limited: by a count of moves or by time.
/// </summary>
public enum Limitation {
	Moves, Time
}
