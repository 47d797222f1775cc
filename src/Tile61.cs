/// <summary>
/// Inherits all behaviour from Tile and only reports 61 as its tile identifier.
/// </summary>
public class Tile61 : Tile {
	public Tile61 () : base () {
	}
	
	public override int GetTileID () {
		return 61;
	}
}
