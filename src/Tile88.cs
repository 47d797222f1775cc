/// <summary>
/// Inherits all behaviour from Tile and only reports 88 as its tile identifier.
/// </summary>
public class Tile88 : Tile {
	public Tile88 () : base () {
	}
	
	public override int GetTileID () {
		return 88;
	}
}
