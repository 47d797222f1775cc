/// <summary>
/// Inherits all behaviour from Tile and only reports 65 as its tile identifier.
/// </summary>
public class Tile65 : Tile {
	public Tile65 () : base () {
	}
	
	public override int GetTileID () {
		return 65;
	}
}
