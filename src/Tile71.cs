/// <summary>
/// Takes all behaviour from Tile70, the flat grind rail, and only changes the identifier.
/// </summary>
public class Tile71 : Tile70 {
	public Tile71 () : base () {
	}
	
	public override int GetTileID () {
		return 71;
	}
}
