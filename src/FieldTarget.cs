/// <summary>
/// Level goal kinds; the field page's ModeMask objects select Jelly and Special.
/// </summary>
public enum FieldTarget {
	Score, Block, Jelly, Special
}
