/// <summary>
/// Inherits all behaviour from Tile and only reports 66 as its tile identifier.
/// </summary>
public class Tile66 : Tile {
	public Tile66 () : base () {
	}
	
	public override int GetTileID () {
		return 66;
	}
}
