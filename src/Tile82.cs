/// <summary>
/// Inherits all behaviour from Tile and only reports 82 as its tile identifier.
/// </summary>
public class Tile82 : Tile {
	public Tile82 () : base () {
	}
	
	public override int GetTileID () {
		return 82;
	}
}
