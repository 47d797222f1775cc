/// <summary>
/// Inherits all behaviour from Tile and only reports 9 as its tile identifier.
/// </summary>
public class Tile9 : Tile {
	public Tile9 () : base () {
	}
	
	public override int GetTileID () {
		return 9;
	}
}
