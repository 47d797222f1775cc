/// <summary>
/// Inherits all behaviour from Tile and only reports 79 as its tile identifier.
/// </summary>
public class Tile79 : Tile {
	public Tile79 () : base () {
	}
	
	public override int GetTileID () {
		return 79;
	}
}
