/// <summary>
/// Tile 391 reuses the Tile38 slam check unchanged and only reports its own id.
/// </summary>
public class Tile391 : Tile38 {
	public Tile391 () : base () {
	}
	
	public override int GetTileID () {
		return 391;
	}
}
