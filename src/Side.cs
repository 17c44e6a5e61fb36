/// <summary>
/// Names four directions: top, bottom, left and right.
/// </summary>
public enum Side {
	Top, Bottom, Left, Right
}
