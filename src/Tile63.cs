/// <summary>
/// Inherits all behaviour from Tile and only reports 63 as its tile identifier.
/// </summary>
public class Tile63 : Tile {
	public Tile63 () : base () {
	}
	
	public override int GetTileID () {
		return 63;
	}
}
