/// <summary>
/// Inherits all behaviour from Tile and only reports 78 as its tile identifier.
/// </summary>
public class Tile78 : Tile {
	public Tile78 () : base () {
	}
	
	public override int GetTileID () {
		return 78;
	}
}
