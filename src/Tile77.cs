/// <summary>
/// Inherits all behaviour from Tile and only reports 77 as its tile identifier.
/// </summary>
public class Tile77 : Tile {
	public Tile77 () : base () {
	}
	
	public override int GetTileID () {
		return 77;
	}
}
