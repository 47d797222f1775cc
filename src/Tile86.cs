/// <summary>
/// Inherits all behaviour from Tile and only reports 86 as its tile identifier.
/// </summary>
public class Tile86 : Tile {
	public Tile86 () : base () {
	}
	
	public override int GetTileID () {
		return 86;
	}
}
