/// <summary>
/// Inherits all behaviour from Tile and only reports 69 as its tile identifier.
/// </summary>
public class Tile69 : Tile {
	public Tile69 () : base () {
	}
	
	public override int GetTileID () {
		return 69;
	}
}
