/// <summary>
/// Inherits all behaviour from Tile and only reports 85 as its tile identifier.
/// </summary>
public class Tile85 : Tile {
	public Tile85 () : base () {
	}
	
	public override int GetTileID () {
		return 85;
	}
}
