/// <summary>
/// Inherits all behaviour from Tile and only reports 75 as its tile identifier.
/// </summary>
public class Tile75 : Tile {
	public Tile75 () : base () {
	}
	
	public override int GetTileID () {
		return 75;
	}
}
