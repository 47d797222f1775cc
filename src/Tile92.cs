/// <summary>
/// Inherits all behaviour from Tile and only reports 92 as its tile identifier.
/// </summary>
public class Tile92 : Tile {
	public Tile92 () : base () {
	}
	
	public override int GetTileID () {
		return 92;
	}
}
