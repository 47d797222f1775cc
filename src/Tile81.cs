/// <summary>
/// Inherits all behaviour from Tile and only reports 81 as its tile identifier.
/// </summary>
public class Tile81 : Tile {
	public Tile81 () : base () {
	}
	
	public override int GetTileID () {
		return 81;
	}
}
