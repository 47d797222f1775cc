/// <summary>
/// Tile 58 reuses every Tile7 behaviour unchanged and only reports its own id.
/// </summary>
public class Tile58 : Tile7 {
	public Tile58 () : base () {
	}
	
	public override int GetTileID () {
		return 58;
	}
}
