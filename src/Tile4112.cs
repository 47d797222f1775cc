/// <summary>
/// Tile 4112 reuses every Tile35 behaviour unchanged and only reports its own id.
/// </summary>
public class Tile4112 : Tile35 {
	public Tile4112 () : base () {
	}
	
	public override int GetTileID () {
		return 4112;
	}
}
