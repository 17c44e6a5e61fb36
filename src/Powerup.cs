/// <summary>
/// Four powerup kinds; simple bombs come in horizontal and vertical forms.
/// </summary>
public enum Powerup {
	
	SimpleBombHorizontal, SimpleBombVertical,
	CrossBomb, ColorBomb
	
}
