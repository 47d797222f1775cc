/// <summary>
/// Inherits all behaviour from Tile and only reports 83 as its tile identifier.
/// </summary>
public class Tile83 : Tile {
	public Tile83 () : base () {
	}
	
	public override int GetTileID () {
		return 83;
	}
}
